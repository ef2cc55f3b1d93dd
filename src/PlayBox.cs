/*
 * Builds and holds the static catalog of playable level entries (missions, challenges and free
 * flights), each with its scene, localized button and box text, medal thresholds, lock state and
 * saved best result. LoadPlayBoxes constructs every entry. Each constructor reads Localization,
 * PlayerPrefs and Master.ScenariosAvailable, so all three must be ready before the list is built.
 * After a run, SaveScore keeps the result in score, persists it as the new record if it is better,
 * and may send it to a leaderboard; UnlockNext clears the lock of the entry named by nextID.
 * compareValue decides what counts as better for each challenge type and drives the medal checks,
 * which GetTotalStars sums across the list for the medal sprite and the rank text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One level entry. It combines fixed data from its constructor arguments with state read from
/// PlayerPrefs (the record and the mission lock) and per-session state (score).
/// </summary>
public class PlayBox
{

    /// <summary>
    /// Leaderboard id for the entry; empty means no online submission. The constructor derives
    /// isOnline from it, and SaveScore either passes it to Social.ReportScore unchanged or maps it
    /// to a Play Games leaderboard constant.
    /// </summary>
    public string onlineChallengeId = string.Empty;

    /// <summary>
    /// Four-digit key such as 0102. UnlockNext matches it against nextID, and it forms the
    /// unlocked_{ID} PlayerPrefs key. In the built list the first two digits follow the scene
    /// number, and the last two run 01–06 for missions, 07–24 for challenges and 25–27 for free
    /// flights.
    /// </summary>
    public string ID;
    /// <summary>
    /// Scene the entry plays in. The constructor locks the entry when no item of
    /// Master.ScenariosAvailable has a matching Scene.
    /// </summary>
    public string sceneName;
    /// <summary>
    /// Prefix for the localization keys {levelName}ButtonDescr and {levelName}BoxDescr and for the
    /// PlayerPrefs record key score_{levelName}. Renaming it therefore detaches saved records and
    /// text from the entry.
    /// </summary>
    public string levelName;
    /// <summary>
    /// Selects which constructor branch fills the titles and lock state, and which prefix
    /// TitleAndNumber shows.
    /// </summary>
    public PlayBoxType playBoxType;

    /// <summary>
    /// One-based position within its type and scene: 1–6 for missions, 1–18 for challenges and 1–3
    /// for free flights in the built list. Mission index 1 is never locked by the PlayerPrefs rule,
    /// and free flight indexes outside 1–3 get no localized title.
    /// </summary>
    public int index;
    public int stars;

    /// <summary>
    /// Weather setup passed to the constructor. Mission and challenge entries get a fixed one; free
    /// flight entries get whatever ChallengerWeatherCondition.GetFromSettings returns when the list
    /// is built.
    /// </summary>
    public ChallengerWeatherCondition weatherCondition;

    /// <summary>
    /// Chooses the comparison direction in compareValue and the output of formatUnit and
    /// formatValue. Score, the default, ranks higher values as better; every other type ranks lower
    /// values as better.
    /// </summary>
    public ChallengerType challengerType;
    /// <summary>
    /// Medal thresholds, in the same unit as record and score. For Score they rise from bronze to
    /// gold (250, 400, 560); for the other types they fall (130, 110, 90), because compareValue
    /// treats lower as better there. A zero threshold, as free flight entries get, lets any nonzero
    /// result pass.
    /// </summary>
    public float bronze;
    public float silver;
    public float gold;
    
    /// <summary>
    /// True when onlineChallengeId is non-empty; SaveScore reports to a leaderboard only in that
    /// case.
    /// </summary>
    public bool isOnline;

    /// <summary>
    /// ID of the entry that UnlockNext opens. Values that match no ID, such as nexttab, scene2 or
    /// the empty string used by free flights, make UnlockNext do nothing.
    /// </summary>
    public string nextID;

    /// <summary>
    /// Kind of entry. Each kind has its own text rules in the constructor, and only missions read a
    /// stored lock flag.
    /// </summary>
    public enum PlayBoxType
    {
        Mission,
        Challenge,
        FreeFlight
    }

    /// <summary>
    /// Challenge type of an entry. Missions and free flights use Score; the other types set both
    /// the displayed unit and the lower-is-better rule in compareValue.
    /// </summary>
    public enum ChallengerType
    {
        Score,
        FastCarrierLanding,
        LandingPoint,
        TrainingDestroy,
        ReleaseSeals,
        RescueSeals,
        FollowLow,
        TrainLanding,
        ShipLanding,
        Slalom,
        Transport
    }

    /// <summary>
    /// Zero-padded heading built from the type and index: index 7 gives CHALLENGE 07 and index 12
    /// gives CHALLENGE 12. The text is fixed English, unlike the localized ButtonTitle and
    /// BoxTitle.
    /// </summary>
    public string TitleAndNumber
    {
        get
        {
            switch (playBoxType)
            {
                case PlayBoxType.Mission:
                    return string.Format("MISSION {0:00}", index);
                case PlayBoxType.Challenge:
                    return string.Format("CHALLENGE {0:00}", index);
                case PlayBoxType.FreeFlight:
                    return string.Format("FREE FLIGHT {0:00}", index);
                // Unreachable for the three declared types; it only matters if a value outside the
                // enum is cast in.
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// Copies the arguments, fills the display text from Localization, decides the lock state, and
    /// finally loads the stored record. Thresholds default to zero and the challenge type to Score,
    /// which is how free flight entries are built. Localization, Master.ScenariosAvailable and
    /// PlayerPrefs are all read here, so they must be usable before LoadPlayBoxes runs.
    /// </summary>
    public PlayBox(string _ID, string _sceneName, int _index, string _levelName, string _nextID, PlayBoxType _playBoxType, ChallengerWeatherCondition _weatherCondition, ChallengerType _challengerType = ChallengerType.Score, float _bronze = 0f, float _silver = 0f, float _gold = 0f, string _onlineChallengeId = "")
    {
        this.ID = _ID;
        this.sceneName = _sceneName;
        this.index = _index;
        this.levelName = _levelName;
        this.nextID = _nextID;
        this.playBoxType = _playBoxType;
        this.weatherCondition = _weatherCondition;
        this.challengerType = _challengerType;
        this.bronze = _bronze;
        this.silver = _silver;
        this.gold = _gold;

        this.onlineChallengeId = _onlineChallengeId;
        // Computed after onlineChallengeId is stored; a null or empty argument leaves the entry
        // offline.
        isOnline = !string.IsNullOrEmpty(onlineChallengeId);

        // Only the Mission branch assigns locked. Challenges and free flights keep the default
        // false unless the scene check below sets it.
        switch (playBoxType)
        {
            case PlayBoxType.FreeFlight:
                // Indexes 1–3 map to the freeflight25–27 keys. Any other index leaves ButtonTitle
                // and ButtonDescription null, so the box copies below are null too.
                switch (index)
                {
                    case 1:
                        ButtonTitle = Localization.Get("freeflight25ButtonTitle");
                        ButtonDescription = Localization.Get("freeflight25ButtonDescr");
                        break;
                    case 2:
                        ButtonTitle = Localization.Get("freeflight26ButtonTitle");
                        ButtonDescription = Localization.Get("freeflight26ButtonDescr");
                        break;
                    case 3:
                        ButtonTitle = Localization.Get("freeflight27ButtonTitle");
                        ButtonDescription = Localization.Get("freeflight27ButtonDescr");
                        break;
                }
                // Free flight boxes show the same text on the button and in the detail box.
                BoxTitle = ButtonTitle;
                BoxDescription = ButtonDescription;
                break;

            case PlayBoxType.Challenge:
                // Score has no case here, so a Challenge entry built with the default type keeps
                // null titles.
                switch (challengerType)
                {
                    case ChallengerType.FollowLow:
                        ButtonTitle = Localization.Get("challengeFollowLowTitle");
                        ButtonDescription = Localization.Get("challengeFollowLowDescr");
                        break;
                    case ChallengerType.RescueSeals:
                        ButtonTitle = Localization.Get("challengeRescueSealsTitle");
                        ButtonDescription = Localization.Get("challengeRescueSealsDescr");
                        break;
                    case ChallengerType.ReleaseSeals:
                        ButtonTitle = Localization.Get("challengeReleaseSealsTitle");
                        ButtonDescription = Localization.Get("challengeReleaseSealsDescr");
                        break;
                    case ChallengerType.TrainingDestroy:
                        ButtonTitle = Localization.Get("challengeTrainingDestroyTitle");
                        ButtonDescription = Localization.Get("challengeTrainingDestroyDescr");
                        break;
                    case ChallengerType.LandingPoint:
                        ButtonTitle = Localization.Get("challengeLandingPointTitle");
                        ButtonDescription = Localization.Get("challengeLandingPointDescr");
                        break;
                    case ChallengerType.FastCarrierLanding:
                        ButtonTitle = Localization.Get("challengeFastLandingTitle");
                        ButtonDescription = Localization.Get("challengeFastLandingDescr");
                        break;
                    case ChallengerType.TrainLanding:
                        ButtonTitle = Localization.Get("challengeTrainTitle");
                        ButtonDescription = Localization.Get("challengeTrainDescr");
                        break;
                    case ChallengerType.ShipLanding:
                        ButtonTitle = Localization.Get("challengeShipTitle");
                        ButtonDescription = Localization.Get("challengeShipDescr");
                        break;
                    case ChallengerType.Slalom:
                        ButtonTitle = Localization.Get("challengeSlalomTitle");
                        ButtonDescription = Localization.Get("challengeSlalomDescr");
                        break;
                    case ChallengerType.Transport:
                        ButtonTitle = Localization.Get("challengeReleaseTitle");
                        ButtonDescription = Localization.Get("challengeReleaseDescr");
                        break;
                }
                // As with free flights, the detail box repeats the button text for challenges.
                BoxTitle = ButtonTitle;
                BoxDescription = ButtonDescription;
                break;

            // All missions share one button title and are numbered only in the box title.
            case PlayBoxType.Mission:
                ButtonTitle = Localization.Get("mission");
                // Unpadded, unlike TitleAndNumber: index 3 gives the localized mission word
                // followed by 3, not 03.
                BoxTitle = string.Format("{0} {1}", Localization.Get("mission"), index);
                // Read through Get without an Exists check, so what a missing key produces depends
                // on Localization.
                ButtonDescription = Localization.Get(string.Format("{0}ButtonDescr", levelName));
                // A separate box description is optional per level; when {levelName}BoxDescr is
                // absent, the button description is reused.
                if (Localization.Exists(string.Format("{0}BoxDescr", levelName)))
                {
                    BoxDescription = Localization.Get(string.Format("{0}BoxDescr", levelName));
                }
                else
                {
                    BoxDescription = ButtonDescription;
                }
                // A mission is locked when its unlocked_{ID} flag is missing or zero and it is not
                // the first mission in its scene. For 0102 with no stored flag, GetInt returns 0
                // and index is 2, so it starts locked; UnlockNext on 0101 writes 1 for this key.
                if ((PlayerPrefs.GetInt(string.Format("unlocked_{0}", ID), 0) == 0) && (index > 1))
                {
                    locked = true;
                }
                else
                {
                    locked = false;
                }
                break;
        }

		//controllo se sono presenti i box che richiamano la scena
		if (!Master.ScenariosAvailable.Any(a => a.Scene == sceneName))
		{
			//se manca la scena blocco comunque il box anche se sbloccato manualmente
			locked = true;
		}

        // Runs last, so record matches the PlayerPrefs value for this levelName before any medal
        // check.
        LoadRecord();
    }

    /// <summary>
    /// Text for the selection button. It is filled in the constructor from Localization and stays
    /// null when no branch matched.
    /// </summary>
    public string ButtonTitle;
    public string ButtonDescription;

    /// <summary>
    /// Text for the detail box. It equals the button text except for missions, which add the index
    /// and may have a separate description.
    /// </summary>
    public string BoxTitle;
    public string BoxDescription;

    /// <summary>
    /// Set in the constructor and cleared in memory by UnlockNext. The scene check in the
    /// constructor forces it to true even when the unlocked_{ID} flag is set.
    /// </summary>
    public bool locked;

    /// <summary>
    /// Unit label for this entry's type, matching the suffix that formatValue writes. The Score
    /// case returns a composite pattern with a placeholder rather than a bare unit.
    /// </summary>
    public string formatUnit()
    {
        switch (challengerType)
        {
            case ChallengerType.LandingPoint:
                return "mt";
            case ChallengerType.FollowLow:
                return "ft";
            case ChallengerType.FastCarrierLanding:
            case ChallengerType.TrainingDestroy:
            case ChallengerType.ReleaseSeals:
            case ChallengerType.RescueSeals:
            case ChallengerType.TrainLanding:
            case ChallengerType.ShipLanding:
            case ChallengerType.Slalom:
            case ChallengerType.Transport:
                return "sec";
            default:
                return "{0:#,##0} Pt";
        }
    }

    /// <summary>
    /// Display text for a result in this entry's unit. Zero is treated as no result and gets a
    /// placeholder, the same convention compareValue uses.
    /// </summary>
    public string formatValue(float value)
    {
        switch (challengerType)
        {
            case ChallengerType.LandingPoint:
                if (value == 0f)
                {
                    return "--";
                }
                // Two decimals with digit grouping in Master.AppCulture: 3.2 gives 3.20 mt in a
                // culture that uses a dot as the decimal separator.
                return string.Format(Master.AppCulture, "{0:#,##0.00} mt", value);

            case ChallengerType.FollowLow:
                if (value == 0f)
                {
                    return "--";
                }
                // Divides by 0.3048, the number of metres in a foot, so the stored value is in
                // metres and shown in feet: 30.48 gives 100 ft.
                return string.Format(Master.AppCulture, "{0:#,##0} ft", value / 0.3048f);

            case ChallengerType.FastCarrierLanding:
            case ChallengerType.TrainingDestroy:
            case ChallengerType.ReleaseSeals:
            case ChallengerType.RescueSeals:
            case ChallengerType.TrainLanding:
            case ChallengerType.ShipLanding:
            case ChallengerType.Slalom:
            case ChallengerType.Transport:
                if (value == 0f)
                {
                    // Placeholder for an unset time. It shows two fraction places, while real
                    // times show three.
                    return "--:--.--";
                }

                // Splits seconds into minutes, seconds and milliseconds by truncation: 83.25 gives
                // 1, 23 and 250, shown as 01:23.250. A time of 100 minutes or more widens the
                // minute field beyond two digits.
                int min = (int)(value / 60);
                int sec = (int)(value % 60);
                int ms = (int)((value % 1f) * 1000);
                return string.Format("{0:00}:{1:00}.{2:000}", min, sec, ms);

            default:
                // An unset score shows nothing at all, rather than a dash placeholder.
                if (value == 0f)
                {
                    return string.Empty;
                }
                // Whole points with grouping: 1280 gives 1,280 Pt in a culture that groups with
                // commas.
                return string.Format(Master.AppCulture, "{0:#,##0} Pt", value);
        }
    }

    /// <summary>
    /// A medal counts when either the stored record or the current session's score beats the
    /// threshold. A result just earned therefore counts even while record still holds the older
    /// value.
    /// </summary>
    public bool hasBronze()
    {
        return (compareValue(record, bronze) > 0) || (compareValue(score, bronze) > 0);
    }

    public bool hasSilver()
    {
        return (compareValue(record, silver) > 0) || (compareValue(score, silver) > 0);
    }

    public bool hasGold()
    {
        return (compareValue(record, gold) > 0) || (compareValue(score, gold) > 0);
    }
    /// <summary>
    /// These overloads test one given value against a threshold with the same rules, without
    /// reading record or score.
    /// </summary>
    public bool hasBronze(float value)
    {
        return (compareValue(value, bronze) > 0);
    }

    public bool hasSilver(float value)
    {
        return (compareValue(value, silver) > 0);
    }

    public bool hasGold(float value)
    {
        return (compareValue(value, gold) > 0);
    }

    /// <summary>
    /// Returns a positive value when a is a better result than b for this entry's type, and a
    /// negative value when it is worse. Zero stands for no result: a zero a is always worse, even
    /// against a zero b, and a nonzero a always beats a zero b.
    /// </summary>
    public int compareValue(float a, float b)
    {
        if (a == 0f)
        {
            return -1;
        }
        if (b == 0f)
        {
            return 1;
        }

        switch (challengerType)
        {
            case ChallengerType.FastCarrierLanding:
            case ChallengerType.LandingPoint:
            case ChallengerType.TrainingDestroy:
            case ChallengerType.ReleaseSeals:
            case ChallengerType.RescueSeals:
            case ChallengerType.FollowLow:
            case ChallengerType.TrainLanding:
            case ChallengerType.ShipLanding:
            case ChallengerType.Slalom:
            case ChallengerType.Transport:
                // Lower is better here: b.CompareTo(a) is positive when a is smaller. Equal values
                // give 0, so matching a threshold exactly earns no medal. Example with
                // LandingPoint thresholds 10, 5 and 1 and a record of 3.2: 10 and 5 compare
                // positive and 1 compares negative, so only bronze and silver are earned.
                return b.CompareTo(a);

            default:
                // Higher is better, and a tie counts as better: a score of 400 against a silver
                // threshold of 400 returns 1. This branch never returns 0, so SaveScore also
                // rewrites a score equal to the record.
                if (a.CompareTo(b) >= 0)
                {
                    return 1;
                }
                return -1;
        }
    }


    /// <summary>
    /// Shared catalog of all entries, null until LoadPlayBoxes runs. GetTotalStars, the medal
    /// methods and UnlockNext read it without a null check.
    /// </summary>
    public static List<PlayBox> PlayBoxes;
    
    /// <summary>
    /// Replaces the list with newly constructed entries, so locks and records are read again from
    /// PlayerPrefs and any score held on older instances is dropped. Entries are grouped by scene
    /// (six missions, then eighteen challenges), and the free flights for all scenes come at the
    /// end.
    /// </summary>
    public static void LoadPlayBoxes()
    {
        PlayBoxes = new List<PlayBox>();

		// Arguments in order: ID, scene, index, levelName, nextID, type, weather, challenge type,
		// then the bronze, silver and gold thresholds and an optional leaderboard id.
		PlayBoxes.Add (new PlayBox ("0101", "scene1", 1, "level1mission01", "0102", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 250f, 400f, 560f));
		PlayBoxes.Add (new PlayBox ("0102", "scene1", 2, "level1mission02", "0103", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 500f, 650f, 1280f));
		PlayBoxes.Add (new PlayBox ("0103", "scene1", 3, "level1mission03", "0104", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 7f, 0f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.Score, 300f, 500f, 1600f));
		PlayBoxes.Add (new PlayBox ("0104", "scene1", 4, "level1mission04", "0105", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 5f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 600f, 800f, 1750f));
		PlayBoxes.Add (new PlayBox ("0105", "scene1", 5, "level1mission05", "0106", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 2f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 700f, 850f, 1420f));
		// The last mission of the scene points at nexttab, which matches no entry ID, so finishing
		// it unlocks nothing through UnlockNext.
		PlayBoxes.Add (new PlayBox ("0106", "scene1", 6, "level1mission06", "nexttab", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 2f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 1800f, 1950f, 3200f));

		// First challenge of scene 1 and one of five entries with a leaderboard id. Its times must
		// fall below 130, 110 and 90 for the three medals.
		PlayBoxes.Add (new PlayBox ("0107", "scene1", 1, "level1challenge07", "0108", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 130f, 110f, 90f, "fastcarrierlanding"));
		// LandingPoint thresholds of 10, 5 and 1 are in the mt unit that formatValue shows.
		PlayBoxes.Add (new PlayBox ("0108", "scene1", 2, "level1challenge08", "0109", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 100f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0109", "scene1", 3, "level1challenge09", "0110", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 60f, 45f, 30f));
		PlayBoxes.Add (new PlayBox ("0110", "scene1", 4, "level1challenge10", "0111", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ReleaseSeals, 60f, 45f, 30f));
		PlayBoxes.Add (new PlayBox ("0111", "scene1", 5, "level1challenge11", "0112", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 1f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.RescueSeals, 80f, 60f, 40f));
		// FollowLow thresholds are compared in the stored unit, not in the feet shown. Through
		// formatValue, 160, 120 and 80 would display as 525, 394 and 262 ft.
		PlayBoxes.Add (new PlayBox ("0112", "scene1", 6, "level1challenge12", "0113", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FollowLow, 160f, 120f, 80f));
		PlayBoxes.Add (new PlayBox ("0113", "scene1", 7, "level1challenge13", "0114", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 60f, 45f, 30f));
		PlayBoxes.Add (new PlayBox ("0114", "scene1", 8, "level1challenge14", "0115", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 8f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0115", "scene1", 9, "level1challenge15", "0116", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.ReleaseSeals, 60f, 45f, 30f));
		PlayBoxes.Add (new PlayBox ("0116", "scene1", 10, "level1challenge16", "0117", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0117", "scene1", 11, "level1challenge17", "0118", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 8f, 30f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.FastCarrierLanding, 50f, 40f, 30f));
		PlayBoxes.Add (new PlayBox ("0118", "scene1", 12, "level1challenge18", "0119", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 40f, ChallengerWeatherCondition.WeatherState.CLOUDS, 0), PlayBox.ChallengerType.FollowLow, 160f, 120f, 80f));
		PlayBoxes.Add (new PlayBox ("0119", "scene1", 13, "level1challenge19", "0120", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 4f, 100f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0120", "scene1", 14, "level1challenge20", "0121", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 130f, 110f, 90f));
		PlayBoxes.Add (new PlayBox ("0121", "scene1", 15, "level1challenge21", "0122", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 70f, 55f, 40f));
		PlayBoxes.Add (new PlayBox ("0122", "scene1", 16, "level1challenge22", "0123", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 4f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ReleaseSeals, 60f, 50f, 40f));
		PlayBoxes.Add (new PlayBox ("0123", "scene1", 17, "level1challenge23", "0124", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.RescueSeals, 100f, 80f, 60f));
		// Last challenge of scene 1. Its nextID names a scene rather than an entry, so UnlockNext
		// finds nothing.
		PlayBoxes.Add (new PlayBox ("0124", "scene1", 18, "level1challenge24", "scene2", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FollowLow, 160f, 120f, 80f));

		// Scene 2 repeats the scene 1 layout with its own IDs, level names and thresholds.
		PlayBoxes.Add (new PlayBox ("0201", "scene2", 1, "level2mission01", "0202", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 5f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 250f, 360f, 860f));
		PlayBoxes.Add (new PlayBox ("0202", "scene2", 2, "level2mission02", "0203", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 8f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.Score, 850f, 1150f, 2780f));
		PlayBoxes.Add (new PlayBox ("0203", "scene2", 3, "level2mission03", "0204", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 5f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 2000f, 2200f, 3200f));
		PlayBoxes.Add (new PlayBox ("0204", "scene2", 4, "level2mission04", "0205", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 5f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 1000f, 1200f, 2700f));
		PlayBoxes.Add (new PlayBox ("0205", "scene2", 5, "level2mission05", "0206", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 5f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 800f, 1100f, 2700f));
		PlayBoxes.Add (new PlayBox ("0206", "scene2", 6, "level2mission06", "nexttab", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 8f, 50f, ChallengerWeatherCondition.WeatherState.CLOUDS, 0), PlayBox.ChallengerType.Score, 1800f, 2000f, 3550f));
        
		PlayBoxes.Add (new PlayBox ("0207", "scene2", 1, "level2challenge07", "0208", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 60f, 50f, 40f));
		PlayBoxes.Add (new PlayBox ("0208", "scene2", 2, "level2challenge08", "0209", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 100f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		// Online trainlanding entry; on the Google path, SaveScore maps this id to its leaderboard
		// constant.
		PlayBoxes.Add (new PlayBox ("0209", "scene2", 3, "level2challenge09", "0210", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainLanding, 80f, 60f, 40f, "trainlanding"));
		PlayBoxes.Add (new PlayBox ("0210", "scene2", 4, "level2challenge10", "0211", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ReleaseSeals, 80f, 60f, 40f));
		PlayBoxes.Add (new PlayBox ("0211", "scene2", 5, "level2challenge11", "0212", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 1f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.RescueSeals, 90f, 70f, 50f));
		PlayBoxes.Add (new PlayBox ("0212", "scene2", 6, "level2challenge12", "0213", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0213", "scene2", 7, "level2challenge13", "0214", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 2f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ReleaseSeals, 90f, 70f, 50f));
		PlayBoxes.Add (new PlayBox ("0214", "scene2", 8, "level2challenge14", "0215", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 8f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0215", "scene2", 9, "level2challenge15", "0216", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.TrainingDestroy, 80f, 60f, 40f));
		PlayBoxes.Add (new PlayBox ("0216", "scene2", 10, "level2challenge16", "0217", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0217", "scene2", 11, "level2challenge17", "0218", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 8f, 30f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.FastCarrierLanding, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0218", "scene2", 12, "level2challenge18", "0219", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 40f, ChallengerWeatherCondition.WeatherState.CLOUDS, 0), PlayBox.ChallengerType.TrainLanding, 90f, 70f, 50f));
		PlayBoxes.Add (new PlayBox ("0219", "scene2", 13, "level2challenge19", "0220", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 100f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0220", "scene2", 14, "level2challenge20", "0221", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0221", "scene2", 15, "level2challenge21", "0222", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 90f, 70f, 50f));
		PlayBoxes.Add (new PlayBox ("0222", "scene2", 16, "level2challenge22", "0223", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 4f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainLanding, 80f, 60f, 40f));
		PlayBoxes.Add (new PlayBox ("0223", "scene2", 17, "level2challenge23", "0224", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.RescueSeals, 80f, 60f, 40f));
		PlayBoxes.Add (new PlayBox ("0224", "scene2", 18, "level2challenge24", "scene3", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 170f, 150f, 130f));

		PlayBoxes.Add (new PlayBox ("0301", "scene3", 1, "level3mission01", "0302", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 5f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 950f, 1500f, 1900f));
		PlayBoxes.Add (new PlayBox ("0302", "scene3", 2, "level3mission02", "0303", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 5f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 600f, 800f, 2200f));
		PlayBoxes.Add (new PlayBox ("0303", "scene3", 3, "level3mission03", "0304", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 3f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 450f, 600f, 1930f));
		PlayBoxes.Add (new PlayBox ("0304", "scene3", 4, "level3mission04", "0305", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 4f, 50f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 200f, 350f, 1560f));
		PlayBoxes.Add (new PlayBox ("0305", "scene3", 5, "level3mission05", "0306", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 2f, 50f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 1500f, 1700f, 3700f));
		PlayBoxes.Add (new PlayBox ("0306", "scene3", 6, "level3mission06", "nexttab", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 10f, 40f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 4200f, 4400f, 7690f));
        
		PlayBoxes.Add (new PlayBox ("0307", "scene3", 1, "level3challenge07", "0308", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0308", "scene3", 2, "level3challenge08", "0309", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 100f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		// Online slalom entry for scene 3.
		PlayBoxes.Add (new PlayBox ("0309", "scene3", 3, "level3challenge09", "0310", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Slalom, 55f, 45f, 35f, "slalom"));
		PlayBoxes.Add (new PlayBox ("0310", "scene3", 4, "level3challenge10", "0311", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ReleaseSeals, 90f, 70f, 50f));
		PlayBoxes.Add (new PlayBox ("0311", "scene3", 5, "level3challenge11", "0312", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 1f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.RescueSeals, 100f, 80f, 60f));
		PlayBoxes.Add (new PlayBox ("0312", "scene3", 6, "level3challenge12", "0313", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FollowLow, 160f, 120f, 80f));
		PlayBoxes.Add (new PlayBox ("0313", "scene3", 7, "level3challenge13", "0314", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 70f, 60f, 50f));
		PlayBoxes.Add (new PlayBox ("0314", "scene3", 8, "level3challenge14", "0315", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 8f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0315", "scene3", 9, "level3challenge15", "0316", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.ReleaseSeals, 110f, 90f, 70f));
		PlayBoxes.Add (new PlayBox ("0316", "scene3", 10, "level3challenge16", "0317", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0317", "scene3", 11, "level3challenge17", "0318", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 8f, 30f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0318", "scene3", 12, "level3challenge18", "0319", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 40f, ChallengerWeatherCondition.WeatherState.CLOUDS, 0), PlayBox.ChallengerType.Slalom, 80f, 65f, 50f));
		PlayBoxes.Add (new PlayBox ("0319", "scene3", 13, "level3challenge19", "0320", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 4f, 100f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0320", "scene3", 14, "level3challenge20", "0321", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 10f, 30f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.FastCarrierLanding, 130f, 110f, 90f));
		PlayBoxes.Add (new PlayBox ("0321", "scene3", 15, "level3challenge21", "0322", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 70f, 60f, 50f));
		PlayBoxes.Add (new PlayBox ("0322", "scene3", 16, "level3challenge22", "0323", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 4f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Slalom, 95f, 80f, 65f));
		PlayBoxes.Add (new PlayBox ("0323", "scene3", 17, "level3challenge23", "0324", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.RescueSeals, 110f, 90f, 70f));
		PlayBoxes.Add (new PlayBox ("0324", "scene3", 18, "level3challenge24", "scene4", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FollowLow, 160f, 120f, 80f));

		PlayBoxes.Add (new PlayBox ("0401", "scene4", 1, "level4mission01", "0402", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 5f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 1100f, 1200f, 2110f));
		PlayBoxes.Add (new PlayBox ("0402", "scene4", 2, "level4mission02", "0403", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 5f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 3500f, 3750f, 5230f));
		PlayBoxes.Add (new PlayBox ("0403", "scene4", 3, "level4mission03", "0404", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 3f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 900f, 1050f, 1200f));
		PlayBoxes.Add (new PlayBox ("0404", "scene4", 4, "level4mission04", "0405", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 50f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 1000f, 1200f, 2130f));
		PlayBoxes.Add (new PlayBox ("0405", "scene4", 5, "level4mission05", "0406", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 2f, 50f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 2360f, 2760f, 3250f));
		PlayBoxes.Add (new PlayBox ("0406", "scene4", 6, "level4mission06", "nexttab", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 10f, 40f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.Score, 2200f, 2400f, 3300f));
        
		// Online shiplanding entry for scene 4.
		PlayBoxes.Add (new PlayBox ("0407", "scene4", 1, "level4challenge07", "0408", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ShipLanding, 130f, 110f, 90f, "shiplanding"));
		PlayBoxes.Add (new PlayBox ("0408", "scene4", 2, "level4challenge08", "0409", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 100f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0409", "scene4", 3, "level4challenge09", "0410", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 100f, 80f, 60f));
		PlayBoxes.Add (new PlayBox ("0410", "scene4", 4, "level4challenge10", "0411", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 180f, 160f, 140f));
		PlayBoxes.Add (new PlayBox ("0411", "scene4", 5, "level4challenge11", "0412", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 1f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.RescueSeals, 90f, 75f, 60f));
		PlayBoxes.Add (new PlayBox ("0412", "scene4", 6, "level4challenge12", "0413", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ReleaseSeals, 80f, 65f, 50f));
		PlayBoxes.Add (new PlayBox ("0413", "scene4", 7, "level4challenge13", "0414", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 100f, 85f, 70f));
		PlayBoxes.Add (new PlayBox ("0414", "scene4", 8, "level4challenge14", "0415", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 8f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0415", "scene4", 9, "level4challenge15", "0416", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.ReleaseSeals, 90f, 70f, 50f));
		PlayBoxes.Add (new PlayBox ("0416", "scene4", 10, "level4challenge16", "0417", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ShipLanding, 130f, 110f, 90f));
		PlayBoxes.Add (new PlayBox ("0417", "scene4", 11, "level4challenge17", "0418", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 8f, 30f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.FastCarrierLanding, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0418", "scene4", 12, "level4challenge18", "0419", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 40f, ChallengerWeatherCondition.WeatherState.CLOUDS, 0), PlayBox.ChallengerType.FollowLow, 160f, 120f, 80f));
		PlayBoxes.Add (new PlayBox ("0419", "scene4", 13, "level4challenge19", "0420", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 4f, 100f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0420", "scene4", 14, "level4challenge20", "0421", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0421", "scene4", 15, "level4challenge21", "0422", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ShipLanding, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0422", "scene4", 16, "level4challenge22", "0423", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 4f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ReleaseSeals, 70f, 55f, 40f));
		PlayBoxes.Add (new PlayBox ("0423", "scene4", 17, "level4challenge23", "0424", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.RescueSeals, 140f, 120f, 100f));
		// Scene 4 ends on nexttab rather than on a scene name, unlike scenes 1 to 3.
		PlayBoxes.Add (new PlayBox ("0424", "scene4", 18, "level4challenge24", "nexttab", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FollowLow, 160f, 120f, 80f));

		PlayBoxes.Add (new PlayBox ("0501", "scene5", 1, "level5mission01", "0502", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 5f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 1350f, 1750f, 1950f));
		PlayBoxes.Add (new PlayBox ("0502", "scene5", 2, "level5mission02", "0503", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 5f, 0f, ChallengerWeatherCondition.WeatherState.SNOW, 0), PlayBox.ChallengerType.Score, 1000f, 1400f, 2450f));
		PlayBoxes.Add (new PlayBox ("0503", "scene5", 3, "level5mission03", "0504", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 3f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 2200f, 2400f, 2600f));
		PlayBoxes.Add (new PlayBox ("0504", "scene5", 4, "level5mission04", "0505", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 50f, ChallengerWeatherCondition.WeatherState.SNOW, 0), PlayBox.ChallengerType.Score, 450f, 750f, 2880f));
		PlayBoxes.Add (new PlayBox ("0505", "scene5", 5, "level5mission05", "0506", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 2f, 50f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 850f, 1050f, 1250f));
		PlayBoxes.Add (new PlayBox ("0506", "scene5", 6, "level5mission06", "nexttab", PlayBox.PlayBoxType.Mission, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 12f, 40f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Score, 2350f, 2550f, 3160f));
        
		// Online transport entry. Transport results use the same lower-is-better rule and time
		// format as the other timed types.
		PlayBoxes.Add (new PlayBox ("0507", "scene5", 1, "level5challenge07", "0508", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.Transport, 180f, 160f, 120f, "transport"));
		PlayBoxes.Add (new PlayBox ("0508", "scene5", 2, "level5challenge08", "0509", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 100f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0509", "scene5", 3, "level5challenge09", "0510", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 180f, 160f, 140f));
		PlayBoxes.Add (new PlayBox ("0510", "scene5", 4, "level5challenge10", "0511", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ReleaseSeals, 130f, 110f, 90f));
		PlayBoxes.Add (new PlayBox ("0511", "scene5", 5, "level5challenge11", "0512", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 1f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.RescueSeals, 120f, 100f, 80f));
		PlayBoxes.Add (new PlayBox ("0512", "scene5", 6, "level5challenge12", "0513", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FollowLow, 160f, 120f, 80f));
		PlayBoxes.Add (new PlayBox ("0513", "scene5", 7, "level5challenge13", "0514", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 110f, 90f, 70f));
		PlayBoxes.Add (new PlayBox ("0514", "scene5", 8, "level5challenge14", "0515", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 8f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0515", "scene5", 9, "level5challenge15", "0516", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.ReleaseSeals, 120f, 100f, 80f));
		PlayBoxes.Add (new PlayBox ("0516", "scene5", 10, "level5challenge16", "0517", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 150f, 130f, 110f));
		PlayBoxes.Add (new PlayBox ("0517", "scene5", 11, "level5challenge17", "0518", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 8f, 30f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.Transport, 140f, 120f, 100f));
		PlayBoxes.Add (new PlayBox ("0518", "scene5", 12, "level5challenge18", "0519", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 2f, 40f, ChallengerWeatherCondition.WeatherState.CLOUDS, 0), PlayBox.ChallengerType.FollowLow, 160f, 120f, 80f));
		PlayBoxes.Add (new PlayBox ("0519", "scene5", 13, "level5challenge19", "0520", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 4f, 100f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.LandingPoint, 10f, 5f, 1f));
		PlayBoxes.Add (new PlayBox ("0520", "scene5", 14, "level5challenge20", "0521", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.FastCarrierLanding, 130f, 110f, 90f));
		PlayBoxes.Add (new PlayBox ("0521", "scene5", 15, "level5challenge21", "0522", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.TrainingDestroy, 100f, 80f, 60f));
		PlayBoxes.Add (new PlayBox ("0522", "scene5", 16, "level5challenge22", "0523", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAWN, 4f, 20f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.ReleaseSeals, 100f, 80f, 60f));
		PlayBoxes.Add (new PlayBox ("0523", "scene5", 17, "level5challenge23", "0524", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.DAY, 4f, 20f, ChallengerWeatherCondition.WeatherState.RAIN, 0), PlayBox.ChallengerType.Transport, 130f, 110f, 90f));
		// With this entry the list holds 120 missions and challenges (five scenes of 24), which
		// gives at most 360 stars from them.
		PlayBoxes.Add (new PlayBox ("0524", "scene5", 18, "level5challenge24", "nexttab", PlayBox.PlayBoxType.Challenge, new ChallengerWeatherCondition(ChallengerWeatherCondition.WeatherHours.NIGHT, 0f, 0f, ChallengerWeatherCondition.WeatherState.NORMAL, 0), PlayBox.ChallengerType.RescueSeals, 140f, 120f, 100f));
        
		// Free flight entries use the constructor defaults: Score type, zero thresholds, no
		// leaderboard and an empty nextID. Their weather comes from GetFromSettings, called once
		// per entry while the list is built.
		PlayBoxes.Add (new PlayBox ("0125", "scene1", 1, "level1freeflight25", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0126", "scene1", 2, "level1freeflight26", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0127", "scene1", 3, "level1freeflight27", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0225", "scene2", 1, "level2freeflight25", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0226", "scene2", 2, "level2freeflight26", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0227", "scene2", 3, "level2freeflight27", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0325", "scene3", 1, "level3freeflight25", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0326", "scene3", 2, "level3freeflight26", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0327", "scene3", 3, "level3freeflight27", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0425", "scene4", 1, "level4freeflight25", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0426", "scene4", 2, "level4freeflight26", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0427", "scene4", 3, "level4freeflight27", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0525", "scene5", 1, "level5freeflight25", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0526", "scene5", 2, "level5freeflight26", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
		PlayBoxes.Add (new PlayBox ("0527", "scene5", 3, "level5freeflight27", string.Empty, PlayBox.PlayBoxType.FreeFlight, ChallengerWeatherCondition.GetFromSettings()));
    }

    /// <summary>
    /// Adds one star per medal held across all entries, so each entry contributes 0 to 3. Free
    /// flight entries have zero thresholds, so under compareValue all three of their stars count
    /// once their record or score is nonzero.
    /// </summary>
    public static int GetTotalStars()
    {
        var starsCount = 0;
        foreach (PlayBox pb in PlayBoxes)
        {
            // The three checks are independent rather than cumulative. With thresholds ordered as
            // in the list, gold implies silver and bronze.
            if (pb.hasBronze())
            {
                starsCount++;
            }
            if (pb.hasSilver())
            {
                starsCount++;
            }
            if (pb.hasGold())
            {
                starsCount++;
            }
        }
        return starsCount;
    }

    /// <summary>
    /// Maps the total from GetTotalStars to a sprite name through fixed bands, and recomputes the
    /// total on every call.
    /// </summary>
    public static string GetMedalSprite()
    {
        int starsCount = GetTotalStars();

        // These bands must stay in step with GetMedalDescription: 95 stars falls in the 90 band,
        // giving m3 here and Petty Officer First Class there.
        if (starsCount >= 360)
        {
            return "m7";
        }
        else if (starsCount >= 270)
        {
            return "m6";
        }
        else if (starsCount >= 210)
        {
            return "m5";
        }
        else if (starsCount >= 150)
        {
            return "m4";
        }
        else if (starsCount >= 90)
        {
            return "m3";
        }
        else if (starsCount >= 30)
        {
            return "m2";
        }
        else if (starsCount >= 3)
        {
            return "m1";
        }
        else
        {
            return "m0";
        }
    }

    /// <summary>
    /// Rank title for the same star bands as GetMedalSprite, returned as fixed English text rather
    /// than through Localization.
    /// </summary>
    public static string GetMedalDescription()
    {
        int starsCount = GetTotalStars();

        // Reaching 360 takes every medal of the 120 missions and challenges, unless free flight
        // entries add stars. Fewer than 3 stars gives Airman.
        if (starsCount >= 360)
        {
            return "Fleet Command Master Chief Petty Officer";
        }
        else if (starsCount >= 270)
        {
            return "Master Chief Petty Officer";
        }
        else if (starsCount >= 210)
        {
            return "Senior Chief Petty Officer";
        }
        else if (starsCount >= 150)
        {
            return "Chief Petty Officer";
        }
        else if (starsCount >= 90)
        {
            return "Petty Officer First Class";
        }
        else if (starsCount >= 30)
        {
            return "Petty Officer Second Class";
        }
        else if (starsCount >= 3)
        {
            return "Petty Officer Third Class";
        }
        else
        {
            return "Airman";
        }
    }

    /// <summary>
    /// Result of the latest SaveScore call on this instance. It is not persisted and is lost when
    /// LoadPlayBoxes rebuilds the list.
    /// </summary>
    public float score;
    /// <summary>
    /// Best stored result, read from score_{levelName}; zero means nothing has been saved.
    /// </summary>
    public float record;

    /// <summary>
    /// The GetFloat default of 0 marks a level that has never been completed, which compareValue
    /// and formatValue treat as no result.
    /// </summary>
    public void LoadRecord()
    {
        record = PlayerPrefs.GetFloat(string.Format("score_{0}", levelName), 0f);
    }

    /// <summary>
    /// Looks up the entry named by nextID in PlayBoxes, stores its unlocked_{ID} flag and clears
    /// its in-memory lock. For 0101 this opens 0102; an ID that matches nothing leaves everything
    /// unchanged.
    /// </summary>
    public void UnlockNext()
    {
        // FirstOrDefault takes the first entry with that ID, so if IDs were duplicated only the
        // first would be updated in memory.
        var b = PlayBoxes.FirstOrDefault(a => a.ID == nextID);
        if (b != null)
        {
            PlayerPrefs.SetInt(string.Format("unlocked_{0}", b.ID), 1);
            b.locked = false;
        }
    }

    /// <summary>
    /// Records a finished run: keeps the value in score, persists it when it beats the stored
    /// record, then reports it online for leaderboard entries.
    /// </summary>
    public void SaveScore(float _score)
    {
        // Reloads record first, so the comparison uses the value PlayerPrefs holds now rather than
        // one read when the entry was built.
        LoadRecord();
        score = _score;

        // Saves when nothing was stored yet or when compareValue finds the new result better. For
        // a timed challenge with record 95 and score 88, 95.CompareTo(88) is positive, so 88 is
        // stored. The record field itself is not updated and keeps the older value until the next
        // LoadRecord.
        if (record == 0f || compareValue(score, record) > 0)
        {
            PlayerPrefs.SetFloat(string.Format("score_{0}", levelName), score);
        }

        // Leaderboard reporting depends on the store set in Master.Market, and results are sent
        // whether or not they beat the record.
        if (isOnline)
        {
            // Amazon builds report through Unity's Social API, and only when the local user is
            // authenticated.
            if (Master.Market == eMarket.AMAZON)
            {
                if (UnityEngine.Social.localUser.authenticated)
                {
                    // Passes onlineChallengeId directly as the board id and sends the score in
                    // hundredths, rounded: 83.25 s becomes 8325. No completion callback is given.
                    UnityEngine.Social.ReportScore((long)Mathf.RoundToInt(score * 100f), onlineChallengeId, null);
                }
            }
            else if (Master.Market == eMarket.GOOGLE)
            {
                // Google builds submit only while Play Games is signed in, and only for ids mapped
                // below.
                if (PlayGameServices.isSignedIn())
                {
                    string lbId = string.Empty;
                    // Maps each of the five known onlineChallengeId values to a leaderboard
                    // constant. Any other id leaves lbId empty, so nothing is sent.
                    switch (onlineChallengeId)
                    {
                        case "fastcarrierlanding":
                            lbId = "LEADERBOARD_ID_FASTCARRIERLANDING";
                            break;
                        case "trainlanding":
                            lbId = "LEADERBOARD_ID_TRAINLANDING";
                            break;
                        case "slalom":
                            lbId = "LEADERBOARD_ID_SLALOM";
                            break;
                        case "shiplanding":
                            lbId = "LEADERBOARD_ID_SHIPLANDING";
                            break;
                        case "transport":
                            lbId = "LEADERBOARD_ID_TRANSPORT";
                            break;
                    }
                    if (!string.IsNullOrEmpty(lbId))
                    {
                        // Google scores are sent in thousandths rather than the hundredths used
                        // for Amazon: 83.25 s becomes 83250. Mathf.RoundToInt returns an int,
                        // which is widened to long for the call.
                        PlayGameServices.submitScore(lbId, (long)Mathf.RoundToInt(score * 1000f));
                    }
                }
            }
        }
    }
}
