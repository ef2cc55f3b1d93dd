/*
 * Fires the aircraft's flares from a key or a click and shows the remaining flares as a sprite
 * fill.
 */
using UnityEngine;

public class GUI_Fire_Flares_NGUI : MonoBehaviour
{
    public UISprite AmmoSprite;
    public float MaxAmmoSpriteValue;

	// Use this for initialization
	public void Start ()
    {
        // Both counts are cast to float so the ratio is not truncated; e.g. 3 of 6 flares with
        // MaxAmmoSpriteValue 0.5 gives a fill of 0.25.
        AmmoSprite.fillAmount = (float)Level.ActiveLevel.ActiveAircraft.AircraftFlares.Ammo / (float)(Level.ActiveLevel.ActiveAircraft.AircraftFlares.InitialAmmo) * MaxAmmoSpriteValue;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // While paused the key is ignored, though OnClick still fires.
        if (Master.Paused)
            return;

        if (Input.GetKeyDown(InputKeys.KeyFireFlare))
        {
            Level.ActiveLevel.ActiveAircraft.AircraftFlares.Fire();

            AmmoSprite.fillAmount = (float)Level.ActiveLevel.ActiveAircraft.AircraftFlares.Ammo / (float)(Level.ActiveLevel.ActiveAircraft.AircraftFlares.InitialAmmo) * MaxAmmoSpriteValue;
        }
	}

    public void OnClick()
    {
        Level.ActiveLevel.ActiveAircraft.AircraftFlares.Fire();

        AmmoSprite.fillAmount = (float)Level.ActiveLevel.ActiveAircraft.AircraftFlares.Ammo / (float)(Level.ActiveLevel.ActiveAircraft.AircraftFlares.InitialAmmo) * MaxAmmoSpriteValue;
    }
}
