using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public enum eGameState
{
	INTRO,
	PLAYING,
	WIN,
	GAMEOVER
}

public enum eMarket
{
	APPLE,
	GOOGLE,
	AMAZON
}

/// <summary>
/// Stato globale del gioco: impostazioni salvate, scenari disponibili e selezione corrente.
/// Il costruttore (chiamato dall'intro) rilegge le impostazioni dalle preferenze.
/// </summary>
public class Master
{
	public const string ProductName = "Flight";
	public const string Version = "1.0";
	public static eMarket Market = eMarket.GOOGLE;
	public static CultureInfo AppCulture = CultureInfo.InvariantCulture;
	public static bool InputKeyboard = true;										// Si gioca con la tastiera

	public static string MarketUrl {
		get {
			switch (Market) {
			case eMarket.APPLE:
				return "itms-apps://itunes.apple.com/app/id000000000";
			case eMarket.AMAZON:
				return "amzn://apps/android?p=com.cyvavan.flight";
			default:
				return "market://details?id=com.cyvavan.flight";
			}
		}
	}

	// Scenari del gioco: il primo è gratuito, gli altri si acquistano nello store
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

	// Aerei disponibili, ciascuno con la portaerei (risorsa in Carriers/) da cui parte
	public static List<AircraftItem> Aircrafts = new List<AircraftItem> {
		new AircraftItem("SH60B", "CVN")
	};
	public static string Aircraft = "SH60B";										// Aereo dei voli liberi

	// Stato della partita in corso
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

	// Rilegge le impostazioni salvate e ricostruisce il catalogo dei livelli
	static void Load()
	{
		AudioRadioEnabled = PlayerPrefs.GetString("AudioRadioEnabled", "1") == "1";
		Scenario = PlayerPrefs.GetString("Scenario", "Carrier");
		AudioListener.volume = SoundOn ? 1 : 0;
		// Gli scenari in vendita restano bloccati finché non sono acquistati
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

	// Cancella i progressi e le impostazioni salvate
	public static void ResetPrefs()
	{
		PlayerPrefs.DeleteAll();
		Load();
	}

	public static string GetRandomAircraft()
	{
		return Aircrafts[Random.Range(0, Aircrafts.Count)].ID;
	}

	// Cerca tra i figli attivi (a qualsiasi profondità) l'oggetto con il nome indicato
	public static Transform FindGO(Transform parent, string name)
	{
		return parent.GetComponentsInChildren<Transform>().FirstOrDefault(a => a.name == name);
	}

	// Cerca tra i figli (a qualsiasi profondità) l'oggetto con il nome indicato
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
