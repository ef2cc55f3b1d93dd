/*
 * Overhead map shown from pause. InitView turns on the map camera above the active aircraft and
 * rotates the aircraft sprite to its heading. It also replaces lightmaps, fog and sun with flat
 * lighting. restore rebuilds lightmaps from Resources and reapplies the active weather set's sun
 * and ambient values, and both Back (to "Pause") and Resume call it before leaving. CloseView only
 * hides the camera.
 */
using UnityEngine;

public class MenuViewMap : MenuView
{
    public Transform MapCamera;
    public UISprite SpriteAircraft;
    private int lightmapCount;          // Lightmap della scena, ricostruiti da restore

    public MenuViewMap()
    {
    }

    public void Back()
    {
        this.restore();
        MenuMaster.instance.LoadView("Pause");
    }

    public override void CloseView()
    {
        this.MapCamera.gameObject.SetActive(false);
        base.CloseView();
    }

    public override void InitView()
    {
        this.MapCamera.gameObject.SetActive(true);
        // Only X and Z follow the aircraft; the camera keeps its own height.
        this.MapCamera.position = new Vector3(Level.ActiveLevel.ActiveAircraft.transform.position.x, this.MapCamera.position.y, Level.ActiveLevel.ActiveAircraft.transform.position.z);
        // The sprite angle is the negated yaw, so a heading of 90° is drawn at -90°.
        this.SpriteAircraft.transform.localEulerAngles = new Vector3(0f, 0f, -Level.ActiveLevel.ActiveAircraft.transform.eulerAngles.y);
        // Lightmaps and fog are dropped so the map is evenly lit; restore must run before play
        // resumes, and rebuilds as many lightmaps as are counted here.
        this.lightmapCount = LightmapSettings.lightmaps.Length;
        LightmapSettings.lightmaps = null;
        GameObject.Find("Sun1").transform.eulerAngles = new Vector3(90f, 0f, 0f);
        GameObject.Find("Sun1").light.intensity = 1f;
        GameObject.Find("Sun1").light.color = new Color(0.5f, 0.5f, 0.5f);
        RenderSettings.fog = false;
        RenderSettings.ambientLight = Color.white;
        base.InitView();
    }

    private void restore()
    {
        // One new LightmapData per counted lightmap; with a count of 0 the scene gets an empty
        // array.
        LightmapData[] lightmaps = new LightmapData[this.lightmapCount];
        for (int i = 0; i < lightmaps.Length; i++)
        {
            LightmapData lightmap = new LightmapData();
            // The resource name joins level name, weather set name and index with no separator;
            // only the far map is set.
            lightmap.lightmapFar = (Texture2D) Resources.Load(string.Format("Lightmaps/{0}{1}{2}", Application.loadedLevelName, WeatherSet.ActiveWeatherSet.Name, i));
            lightmap.lightmapNear = null;
            lightmaps[i] = lightmap;
        }
        LightmapSettings.lightmaps = lightmaps;
        GameObject.Find("Sun1").transform.eulerAngles = WeatherSet.ActiveWeatherSet.SunDirection;
        GameObject.Find("Sun1").light.intensity = WeatherSet.ActiveWeatherSet.SunIntensity;
        GameObject.Find("Sun1").light.color = WeatherSet.ActiveWeatherSet.SunColor;
        RenderSettings.fog = true;
        RenderSettings.ambientLight = WeatherSet.ActiveWeatherSet.AmbientLightColor;
    }

    public void Resume()
    {
        this.restore();
        // Lighting is restored before resuming so play never continues with the flat map lighting.
        InputManager.ActiveInputManager.SetResumed();
    }
}
