using UnityEngine;

/// <summary>
/// A set of weather conditions (resources WeatherSets/DAY, DAWN, OVERCAST, NIGHT): sunlight and
/// ambient light, lights on, gusts. When it enters the scene it becomes the active one, takes the wind
/// chosen by the level and adds rain, snow and storm (resources Scene/Rain, Snow, Storm) and the
/// clouds (Scene/Cloud) by Clouds and the level's cover.
/// </summary>
public class WeatherSet : MonoBehaviour
{
	public static WeatherSet ActiveWeatherSet;

	public string Name;
	public Color AmbientLightColor = Color.gray;
	public Color SunColor = Color.white;
	public Vector3 SunDirection = new Vector3(50, 30, 0);
	public float SunIntensity = 0.5f;
	public bool Lights;																// Luci di atterraggio accese
	public Material BoatTrailMaterial;
	public float WindDuration = 2;													// Durata di una raffica
	public float WindStrenght = 1;													// Forza delle raffiche
	public CloudsSetting Clouds = new CloudsSetting();
	[HideInInspector] public float Wind;
	[HideInInspector] public float WindDirection;

	void Awake()
	{
		ActiveWeatherSet = this;
		Level level = Level.ActiveLevel;
		Wind = level.SettingsWind;
		WindDirection = level.SettingsWindDirection;
		RenderSettings.ambientLight = AmbientLightColor;
		GameObject sun = GameObject.Find("Sun1");
		if (sun != null) {
			sun.transform.eulerAngles = SunDirection;
			sun.light.intensity = SunIntensity;
			sun.light.color = SunColor;
		}
		if (level.SettingsRain) {
			Object.Instantiate(Resources.Load("Scene/Rain"));
		}
		if (level.SettingsSnow) {
			Object.Instantiate(Resources.Load("Scene/Snow"));
		}
		if (level.SettingsStorm) {
			Object.Instantiate(Resources.Load("Scene/Storm"));
		}
		// Clouds scattered in the square around the centre, as many as the sky's cover asks
		if (QualitySet.GlobalLevel >= Clouds.ActiveFromQualityLevel) {
			int count = Mathf.RoundToInt(Random.Range(Clouds.CloudsQuantityMin, Clouds.CloudsQuantityMax) * level.SettingsClouds);
			for (int i = 0; i < count; i++) {
				Vector3 offset = new Vector3(Random.Range(-Clouds.HalfSideWidth, Clouds.HalfSideWidth), 0, Random.Range(-Clouds.HalfSideWidth, Clouds.HalfSideWidth));
				Object.Instantiate(Resources.Load("Scene/Cloud"), Clouds.Center + offset, Quaternion.identity);
			}
		}
	}
}
