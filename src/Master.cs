using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's global state: saved settings, available scenarios and the current selection.
/// The constructor (called by the intro) reads the settings again from the preferences.
/// </summary>
public class Master
{
	public const string ProductName = "Flight";
	public const string Version = "1.0";
	public static eMarket Market = eMarket.GOOGLE;
	public static CultureInfo AppCulture = CultureInfo.InvariantCulture;
	public static bool InputKeyboard = true;										// Si gioca con la tastiera

	public static string MarketUrl {
		get { return string.Format("http://store.example/app_{0}", Market.ToString().ToLower()); }
	}

	// The game's scenarios: the first is free, the others are bought in the store
	public static List<ScenarioItem> Scenarios = new List<ScenarioItem> {
		new ScenarioItem("Carrier", "scene1"),
		new ScenarioItem("Railway", "scene2"),
		new ScenarioItem("Refinery", "scene3"),
		new ScenarioItem("Submarines", "scene4"),
		new ScenarioItem("Arctic", "scene5")
	};
	public static List<ScenarioItem> ScenariosAvailable = new List<ScenarioItem>();
	public static string ActiveMenu = string.Empty;									// Vista aperta al prossimo caricamento del menu
	public static bool AudioRadioEnabled;
	public static string Scenario = "Carrier";										// Scenario mostrato nella campagna

	// Available aircraft, each with the carrier (a resource in Carriers/) it starts from
	public static List<AircraftItem> Aircrafts = new List<AircraftItem> {
		new AircraftItem("SH60B", "CVN")
	};
	public static string Aircraft = "SH60B";										// Aereo dei voli liberi

	// State of the game in progress
	public static PlayBox SelectedPlayBox;
	public static eGameState GameState = eGameState.INTRO;
	public static bool Paused;
	public static bool Replay;
	public static int CameraView;
	public static bool RemoteControlled;											// Partita comandata da un telecomando in rete
	public static string WeatherEngine = "settings";								// "random" sceglie un weather set a caso
	public static bool Ads = false;
	public static bool LiteVersion = false;
	public static bool IsTablet = false;
	public static Texture LoadingTexture;

	public Master()
	{
		Load();
	}

	// Reads the saved settings again and rebuilds the catalogue of levels
	static void Load()
	{
		AudioRadioEnabled = PlayerPrefs.GetString("AudioRadioEnabled", "1") == "1";
		Scenario = PlayerPrefs.GetString("Scenario", "Carrier");
		AudioListener.volume = SoundOn ? 1 : 0;
		// The scenarios for sale stay locked until they are bought
		ScenariosAvailable = Scenarios.Where(a => a.ID == "Carrier").ToList();
		PlayBox.LoadPlayBoxes();
	}

	public static bool SoundOn {
		get { return PlayerPrefs.GetInt("SoundOn", 1) == 1; }
		set { PlayerPrefs.SetInt("SoundOn", value ? 1 : 0); AudioListener.volume = value ? 1 : 0; }
	}

	public static bool MusicEnabled {
		get { return PlayerPrefs.GetInt("MusicEnabled", 1) == 1; }
		set { PlayerPrefs.SetInt("MusicEnabled", value ? 1 : 0); }
	}

	public static float MusicVolume {
		get { return PlayerPrefs.GetFloat("MusicVolume", 0.5f); }
		set { PlayerPrefs.SetFloat("MusicVolume", value); }
	}

	public static float Sensitivity {
		get { return PlayerPrefs.GetFloat("Sensitivity", 0.5f); }
		set { PlayerPrefs.SetFloat("Sensitivity", value); }
	}

	public static string Username {
		get { return PlayerPrefs.GetString("Username", "Pilot"); }
		set { PlayerPrefs.SetString("Username", value); }
	}

	// Deletes the saved progress and settings
	public static void ResetPrefs()
	{
		PlayerPrefs.DeleteAll();
		Load();
	}

	public static string GetRandomAircraft()
	{
		return Aircrafts[Random.Range(0, Aircrafts.Count)].ID;
	}

	// Finds among the active children (at any depth) the object with the given name
	public static Transform FindGO(Transform parent, string name)
	{
		return parent.GetComponentsInChildren<Transform>().FirstOrDefault(a => a.name == name);
	}

	// Finds among the children (at any depth) the object with the given name
	public static Transform FindInChildrens(Transform parent, string name)
	{
		foreach (Transform t in parent) {
			if (t.name == name) {
				return t;
			}
			Transform found = FindInChildrens(t, name);
			if (found != null) {
				return found;
			}
		}
		return null;
	}
}
