/*
 * Sets up challenge levels on top of Level_Replay. Every challenge flies the SH60B, takes its
 * weather from the selected play box, and starts with health, flares and missiles from this
 * component's fields. Scoring inside the level is turned off. CheckAchievements turns the total
 * star count into progress for seven star-count achievements saved in PlayerPrefs, then reports
 * that progress to the service for the current market.
 */
using UnityEngine;

public class Level_Challenge : Level_Replay
{
	
	public int Flares;
	public int Missiles;
	/// <summary>
	/// Copied into the aircraft in Awake; 5000 applies unless the field is changed on the
	/// component.
	/// </summary>
	public int InitialHealth = 5000;
	
	public override string AircraftModel
	{
		get {	return "SH60B";	}
	}

	protected override void LoadWeatherSet()
	{
		// The weather prefab path is "WeatherSets/" followed by the play box's weather set string,
		// loaded from a Resources folder.
		string key = string.Format("WeatherSets/{0}", Master.SelectedPlayBox.weatherCondition.getWeatherSetString());
		
		SettingsWind = Master.SelectedPlayBox.weatherCondition.Wind;
		SettingsWindDirection = Master.SelectedPlayBox.weatherCondition.WindDirection;
		SettingsClouds = Master.SelectedPlayBox.weatherCondition.Clouds;
		SettingsFog = Master.SelectedPlayBox.weatherCondition.Fog;
		SettingsStorm = Master.SelectedPlayBox.weatherCondition.Storm;
		SettingsRain = Master.SelectedPlayBox.weatherCondition.Rain;
		SettingsSnow = Master.SelectedPlayBox.weatherCondition.Snow;
		
		Instantiate( Resources.Load(key) );
	}

	protected override void Awake()
	{	
		base.Awake();
		
		// These are set after base.Awake, so the aircraft's health and both ammo counts come from
		// this component's fields.
		ActiveAircraft.InitialHealth = InitialHealth;
		ActiveAircraft.AircraftFlares.Ammo = Flares;
		ActiveAircraft.AircraftMissiles.Ammo = Missiles;
	}
	
	// disable the score calc in the level
	public override void AddScore(int Score)
	{
	
	}
	
	public override bool CheckAchievements()
	{
		int total = PlayBox.GetTotalStars();
			
		// Progress is stored as a fraction from 0 to 1 and is only rewritten while below 1. So an
		// achievement is added to AchievementsUnlocked only on the call where it first reaches 1.
		// With 45 stars, ach00 becomes min(45,3)/3 = 1 and ach01 becomes 1, while ach02 becomes
		// 45/90 = 0.5.
		float ach00 = PlayerPrefs.GetFloat("ach00", 0f);
		if (ach00 < 1f)
		{
			// Mathf.Min caps the int star count before the float division, so the stored value
			// stays within 0 to 1.
			ach00 = Mathf.Min(total, 3) / 3f;
			PlayerPrefs.SetFloat("ach00", ach00);
			if (ach00 >= 1f)
			{
				AchievementsUnlocked.Add("ach00");
			}
		}
		
		float ach01 = PlayerPrefs.GetFloat("ach01", 0f);
		if (ach01 < 1f)
		{
			ach01 = Mathf.Min(total, 30) / 30f;
			PlayerPrefs.SetFloat("ach01", ach01);
			if (ach01 >= 1f)
			{
				AchievementsUnlocked.Add("ach01");
			}
		}
		
		float ach02 = PlayerPrefs.GetFloat("ach02", 0f);
		if (ach02 < 1f)
		{
			ach02 = Mathf.Min(total, 90) / 90f;
			PlayerPrefs.SetFloat("ach02", ach02);
			if (ach02 >= 1f)
			{
				AchievementsUnlocked.Add("ach02");
			}
		}
		
		float ach03 = PlayerPrefs.GetFloat("ach03", 0f);
		if (ach03 < 1f)
		{
			ach03 = Mathf.Min(total, 150) / 150f;
			PlayerPrefs.SetFloat("ach03", ach03);
			if (ach03 >= 1f)
			{
				AchievementsUnlocked.Add("ach03");
			}
		}
		
		float ach04 = PlayerPrefs.GetFloat("ach04", 0f);
		if (ach04 < 1f)
		{
			ach04 = Mathf.Min(total, 210) / 210f;
			PlayerPrefs.SetFloat("ach04", ach04);
			if (ach04 >= 1f)
			{
				AchievementsUnlocked.Add("ach04");
			}
		}
		
		float ach05 = PlayerPrefs.GetFloat("ach05", 0f);
		if (ach05 < 1f)
		{
			ach05 = Mathf.Min(total, 270) / 270f;
			PlayerPrefs.SetFloat("ach05", ach05);
			if (ach05 >= 1f)
			{
				AchievementsUnlocked.Add("ach05");
			}
		}
		
		float ach06 = PlayerPrefs.GetFloat("ach06", 0f);
		if (ach06 < 1f)
		{
			ach06 = Mathf.Min(total, 360) / 360f;
			PlayerPrefs.SetFloat("ach06", ach06);
			if (ach06 >= 1f)
			{
				AchievementsUnlocked.Add("ach06");
			}
		}
		
		// Amazon receives all seven values as percentages, and only when the local user is
		// authenticated. Google receives an unlock only for achievements whose stored progress has
		// reached 1.
		if (Master.Market == eMarket.AMAZON)
		{
			if (Social.localUser.authenticated == true)
			{
				Social.ReportProgress("m1", PlayerPrefs.GetFloat("ach00", 0f)*100, null);
				Social.ReportProgress("m2", PlayerPrefs.GetFloat("ach01", 0f)*100, null);
				Social.ReportProgress("m3", PlayerPrefs.GetFloat("ach02", 0f)*100, null);
				Social.ReportProgress("m4", PlayerPrefs.GetFloat("ach03", 0f)*100, null);
				Social.ReportProgress("m5", PlayerPrefs.GetFloat("ach04", 0f)*100, null);
				Social.ReportProgress("m6", PlayerPrefs.GetFloat("ach05", 0f)*100, null);
				Social.ReportProgress("m7", PlayerPrefs.GetFloat("ach06", 0f)*100, null);
			}
		}
		else if (Master.Market == eMarket.GOOGLE)
		{
			if (PlayerPrefs.GetFloat("ach00", 0f) >= 1f) PlayGameServices.unlockAchievement("<GOOGLE_ACHIEVEMENT_ID_00>", true);
			if (PlayerPrefs.GetFloat("ach01", 0f) >= 1f) PlayGameServices.unlockAchievement("<GOOGLE_ACHIEVEMENT_ID_01>", true);
			if (PlayerPrefs.GetFloat("ach02", 0f) >= 1f) PlayGameServices.unlockAchievement("<GOOGLE_ACHIEVEMENT_ID_02>", true);
			if (PlayerPrefs.GetFloat("ach03", 0f) >= 1f) PlayGameServices.unlockAchievement("<GOOGLE_ACHIEVEMENT_ID_03>", true);
			if (PlayerPrefs.GetFloat("ach04", 0f) >= 1f) PlayGameServices.unlockAchievement("<GOOGLE_ACHIEVEMENT_ID_04>", true);
			if (PlayerPrefs.GetFloat("ach05", 0f) >= 1f) PlayGameServices.unlockAchievement("<GOOGLE_ACHIEVEMENT_ID_05>", true);
			if (PlayerPrefs.GetFloat("ach06", 0f) >= 1f) PlayGameServices.unlockAchievement("<GOOGLE_ACHIEVEMENT_ID_06>", true);
		}
		
		// True when AchievementsUnlocked holds any entry after the checks above.
		return (AchievementsUnlocked.Count > 0);
	}
}
