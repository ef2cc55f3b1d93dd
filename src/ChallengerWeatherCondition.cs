using UnityEngine;

/// <summary>
/// Condizioni meteo di un livello: ora del giorno, vento e stato del cielo.
/// </summary>
public class ChallengerWeatherCondition
{
	public enum WeatherHours
	{
		DAY,
		DAWN,
		NIGHT
	}

	public enum WeatherState
	{
		NORMAL,
		CLOUDS,
		RAIN,
		SNOW
	}

	public WeatherHours Hours;
	public WeatherState State;
	public float Wind;
	public float WindDirection;
	public float Clouds;
	public float Fog;
	public bool Storm;
	public bool Rain;
	public bool Snow;

	public ChallengerWeatherCondition(WeatherHours _hours, float _wind, float _windDirection, WeatherState _state, int _fog)
	{
		Hours = _hours;
		Wind = _wind;
		WindDirection = _windDirection;
		State = _state;
		Fog = _fog;
		Rain = State == WeatherState.RAIN;
		Snow = State == WeatherState.SNOW;
		// Cielo coperto con nuvole, pioggia o neve; sereno altrimenti
		Clouds = State == WeatherState.NORMAL ? 0.3f : (Rain ? 0.75f : 0.7f);
	}

	// Nome del weather set (risorsa in WeatherSets/): di giorno e all'alba un cielo coperto diventa OVERCAST
	public string getWeatherSetString()
	{
		if (Hours == WeatherHours.NIGHT) {
			return "NIGHT";
		}
		if (State != WeatherState.NORMAL) {
			return "OVERCAST";
		}
		return Hours == WeatherHours.DAWN ? "DAWN" : "DAY";
	}

	// Condizioni scelte nelle impostazioni del meteo (voli liberi)
	public static ChallengerWeatherCondition GetFromSettings()
	{
		WeatherHours hours = WeatherHours.DAY;
		if (PlayerPrefs.GetString("weathertime", "day") == "dawn") {
			hours = WeatherHours.DAWN;
		} else if (PlayerPrefs.GetString("weathertime", "day") == "night") {
			hours = WeatherHours.NIGHT;
		}
		float clouds = PlayerPrefs.GetFloat("weatherclouds", 0.3f);
		ChallengerWeatherCondition wc = new ChallengerWeatherCondition(hours, PlayerPrefs.GetFloat("weatherwind", 0.2f) * 20, Random.Range(0f, 360f), clouds >= 0.7f ? WeatherState.RAIN : WeatherState.NORMAL, 0);
		wc.Clouds = clouds;
		wc.Fog = PlayerPrefs.GetFloat("weatherfog", 0.1f);
		wc.Storm = clouds >= 0.8f;
		return wc;
	}
}
