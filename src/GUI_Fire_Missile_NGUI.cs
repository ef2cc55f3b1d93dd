/*
 * Fires the aircraft's missiles from a key or a click, refreshing a sprite fill after each shot.
 */
using UnityEngine;

public class GUI_Fire_Missile_NGUI : MonoBehaviour
{
    public UISprite AmmoSprite;
    /// <summary>
    /// Fill shown at full ammo; the fill scales linearly down to zero as Ammo drops.
    /// </summary>
    public float MaxAmmoSpriteValue;

    // Use this for initialization
    public void Start ()
    {
        // Float casts keep the division fractional: 1 of 4 missiles with a maximum of 1 gives
        // 0.25.
        AmmoSprite.fillAmount = (float)Level.ActiveLevel.ActiveAircraft.AircraftMissiles.Ammo / (float)(Level.ActiveLevel.ActiveAircraft.AircraftMissiles.InitialAmmo) * MaxAmmoSpriteValue;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Master.Paused)
            return;

        if (Input.GetKeyDown(InputKeys.KeyFireMissile))
        {
            Level.ActiveLevel.ActiveAircraft.AircraftMissiles.Fire();

            AmmoSprite.fillAmount = (float)Level.ActiveLevel.ActiveAircraft.AircraftMissiles.Ammo / (float)(Level.ActiveLevel.ActiveAircraft.AircraftMissiles.InitialAmmo) * MaxAmmoSpriteValue;
        }
	}

    public void OnClick()
    {
        // Unlike the key path, clicking is not gated by Master.Paused.
        Level.ActiveLevel.ActiveAircraft.AircraftMissiles.Fire();

        AmmoSprite.fillAmount = (float)Level.ActiveLevel.ActiveAircraft.AircraftMissiles.Ammo / (float)(Level.ActiveLevel.ActiveAircraft.AircraftMissiles.InitialAmmo) * MaxAmmoSpriteValue;
    }
}
