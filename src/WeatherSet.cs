using UnityEngine;

/// <summary>
/// Insieme di condizioni meteo (risorse WeatherSets/DAY, DAWN, OVERCAST, NIGHT): luce del sole e
/// ambiente, luci accese, raffiche. Quando entra in scena diventa quello attivo, prende il vento
/// scelto dal livello e aggiunge pioggia, neve e tempesta (risorse Scene/Rain, Snow, Storm) e le
/// nuvole (Scene/Cloud) secondo Clouds e la copertura del livello.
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
		// Nuvole sparse nel quadrato attorno al centro, tante quante la copertura del cielo chiede
		if (QualitySet.GlobalLevel >= Clouds.ActiveFromQualityLevel) {
			int count = Mathf.RoundToInt(Random.Range(Clouds.CloudsQuantityMin, Clouds.CloudsQuantityMax) * level.SettingsClouds);
			for (int i = 0; i < count; i++) {
				Vector3 offset = new Vector3(Random.Range(-Clouds.HalfSideWidth, Clouds.HalfSideWidth), 0, Random.Range(-Clouds.HalfSideWidth, Clouds.HalfSideWidth));
				Object.Instantiate(Resources.Load("Scene/Cloud"), Clouds.Center + offset, Quaternion.identity);
			}
		}
	}
}
