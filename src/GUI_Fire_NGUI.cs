/*
 * Holds the machine gun firing while the fire key or the on-screen control is held, with the
 * firing flag making FireStart and FireEnd run once per hold.
 */
using UnityEngine;

public class GUI_Fire_NGUI : MonoBehaviour
{
    public float MaxAmmoSpriteValue;
    public bool Zoom = true;
    protected SingleControlManager control;
    protected bool firing;

    void Awake()
    {
        control = GetComponent<SingleControlManager>();
    }

    void Update()
    {
        if (Master.Paused)
            return;

		if (Input.GetKeyDown(InputKeys.KeyFireGun) || control.isCurrentlyPressed)
        {
            if (!firing)
            {
                // Zoom is passed as the gun's Mode before each start.
                Level.ActiveLevel.ActiveAircraft.MachineGun.Mode = Zoom;
                Level.ActiveLevel.ActiveAircraft.MachineGun.FireStart();
                firing = true;
            }
        }

		// Stops on key release, or once neither the key nor the control is held.
		if (Input.GetKeyUp(InputKeys.KeyFireGun) || (!Input.GetKey(InputKeys.KeyFireGun) && !control.isCurrentlyPressed))
        {
            if (firing)
            {
                Level.ActiveLevel.ActiveAircraft.MachineGun.FireEnd();
                firing = false;
            }
        }
    }
}
