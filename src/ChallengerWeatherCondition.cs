using UnityEngine;

/// <summary>
/// A level's weather conditions: time of day, wind and state of the sky.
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
		// Overcast with clouds, rain or snow; clear otherwise
		Clouds = State == WeatherState.NORMAL ? 0.3f : (Rain ? 0.75f : 0.7f);
	}

	// The weather set's name (a resource in WeatherSets/): by day and at dawn an overcast sky becomes OVERCAST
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

	// The conditions chosen in the weather settings (free flights)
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
