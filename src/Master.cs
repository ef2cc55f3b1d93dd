using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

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

	public Master()
	{
		Load();
	}

	// Rilegge le impostazioni salvate e ricostruisce il catalogo dei livelli
	static void Load()
	{
		AudioRadioEnabled = PlayerPrefs.GetString("AudioRadioEnabled", "1") == "1";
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
