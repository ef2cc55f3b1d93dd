/*
 * Sets up a mission flown in the helicopter model "SH60B". Awake applies the inspector loadout and
 * health to the active aircraft and switches on extra scene objects by the stored difficulty.
 * Weather settings and a weather prefab come from the selected play box's weather condition.
 * Winning stores the score and unlocks what follows before the base win logic runs, and the
 * summary is replaced by the intro message. Achievement progress is recomputed from the total star
 * count and kept in PlayerPrefs.
 */
using UnityEngine;

public class Level_Mission : Level_Replay {
	public GameObject Medium;
	public GameObject Hard;
	public int InitialHealth = 5000;
	public int Flares = 30;
	public int Missiles = 20;

	/// <summary>
	/// Appends a free-flight step aimed at the scene object called "Carrier" while its radar name
	/// is "CAR"; GameObject.Find gives null when no active object has that name.
	/// </summary>
	protected void addFreeFlight()
	{
		LevelStep_FreeFlight ff=new LevelStep_FreeFlight();
		ff.TargetName="CAR";
		ff.TargetGO=GameObject.Find("Carrier");
		ff.MessageBriefing=Localization.Get("msg_freeflight");
		ff.Message=TextMessageEntity.CreateLocalized("msg_freeflight", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps.Add(ff);
	}

	override public string AircraftModel
	{
		get { return "SH60B"; }
	}
	
	protected override void LoadWeatherSet()
	{
		// The prefab must exist under a Resources folder at this path, since the loaded asset is
		// instantiated directly below.
		string set=string.Format("WeatherSets/{0}",Master.SelectedPlayBox.weatherCondition.getWeatherSetString());
		SettingsWind=Master.SelectedPlayBox.weatherCondition.Wind;
		SettingsWindDirection=Master.SelectedPlayBox.weatherCondition.WindDirection;
		SettingsClouds=Master.SelectedPlayBox.weatherCondition.Clouds;
		SettingsFog=Master.SelectedPlayBox.weatherCondition.Fog;
		SettingsStorm=Master.SelectedPlayBox.weatherCondition.Storm;
		SettingsRain=Master.SelectedPlayBox.weatherCondition.Rain;
		SettingsSnow=Master.SelectedPlayBox.weatherCondition.Snow;
		Object.Instantiate(Resources.Load(set));
	}

	protected override void Awake(){
		base.Awake();
		//configure the flares and missiles and health for the active aircraft
		ActiveAircraft.InitialHealth=InitialHealth;
		ActiveAircraft.AircraftFlares.Ammo=Flares;
		ActiveAircraft.AircraftMissiles.Ammo=Missiles;

		//Set difficulty settings
		switch (PlayerPrefs.GetInt("Difficulty",0))
		{
		case 1: //Medium
			Medium.SetActive(true);
			break;
		case 2: //Hard
			Medium.SetActive(true);
			Hard.SetActive(true);
			break;			
		}
	}
	
	public override void Win(){
		//save the score
		Master.SelectedPlayBox.SaveScore(Score);
		//unlock the next level or trainning
		Master.SelectedPlayBox.UnlockNext();
		// Runs after saving and unlocking, so both are stored before the base win handling.
		base.Win();
	}
	
 	public override void ShowWinSummary()
	{
		// Shows the intro message in place of the base summary.
		MenuMaster.instance.IntroMessage.GetComponent<IntroMessage>().LoadIntroMessage();
	}

	
	public override bool CheckAchievements() {
		// Total stars over all play boxes, read once and used for every threshold below.
		int stars=PlayBox.GetTotalStars();
		//check for achievements
		//check for 3 stars
		if (PlayerPrefs.GetFloat("ach00", 0.0f) < 1.0f) {
			float achValue = Mathf.Min ((float)stars, 3.0f) / 3.0f;
			PlayerPrefs.SetFloat("ach00", achValue);
			if (achValue >=1.0f ) AchievementsUnlocked.Add("ach00");
		}
		//check for 30 stars
		 if (PlayerPrefs.GetFloat("ach01", 0.0f) < 1.0f) {
			float achValue = Mathf.Min (stars, 30.0f) / 30.0f;
			PlayerPrefs.SetFloat("ach01", achValue);
			if (achValue >=1.0f ) AchievementsUnlocked.Add("ach01");
		}
		 if (PlayerPrefs.GetFloat("ach02", 0.0f) < 1.0f) {
			float achValue = Mathf.Min (stars, 90.0f) / 90.0f;
			PlayerPrefs.SetFloat("ach02", achValue);
			if (achValue >=1.0f ) AchievementsUnlocked.Add("ach02");
		}
		 if (PlayerPrefs.GetFloat("ach03", 0.0f) < 1.0f) {
			float achValue = Mathf.Min (stars, 150.0f) / 150.0f;
			PlayerPrefs.SetFloat("ach03", achValue);
			if (achValue >=1.0f ) AchievementsUnlocked.Add("ach03");
		}
		if (PlayerPrefs.GetFloat("ach04", 0.0f) < 1.0f) {
			float achValue = Mathf.Min (stars, 210.0f) / 210.0f;
			PlayerPrefs.SetFloat("ach04", achValue);
			if (achValue >=1.0f ) AchievementsUnlocked.Add("ach04");
		}
		if (PlayerPrefs.GetFloat("ach05", 0.0f) < 1.0f) {
			float achValue = Mathf.Min (stars, 270.0f) / 270.0f;
			PlayerPrefs.SetFloat("ach05", achValue);
			if (achValue >=1.0f ) AchievementsUnlocked.Add("ach05");
		}
		 if (PlayerPrefs.GetFloat("ach06", 0.0f) < 1.0f) {
			float achValue = Mathf.Min ((float)stars, 360.0f) / 360.0f;
			PlayerPrefs.SetFloat("ach06", achValue);
			if (achValue >=1.0f ) AchievementsUnlocked.Add("ach06");
		}
		// True when the list holds any entry, including ones added before this call, since the
		// list is not cleared here.
		return AchievementsUnlocked.Count>0;
	}
	
}
