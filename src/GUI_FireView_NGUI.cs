/*
 * Drives the machine gun from one press-and-hold button, switching the camera around firing.
 * OnPress on a press stamps a start time 0.2 seconds ahead and, when in view 3, saves the gun's
 * angles. Update starts firing once the button is still held past that time, remembering the view
 * that was active. Releasing after firing began stops the gun and goes back to that view, while a
 * release before then acts as a tap that toggles between view 3 and the view in Master.CameraView.
 */
using UnityEngine;

public class GUI_FireView_NGUI : MonoBehaviour
{
    protected SingleControlManager control;
    protected int originalView;
    protected bool _pressed;
    protected float timeToStart;
    /// <summary>
    /// Gun angles restored when entering view 3; overwritten with the live angles on each press
    /// made in view 3.
    /// </summary>
    protected Vector3 lastPosition = new Vector3(30.0f, 10.0f, 0.0f);

    void Awake()
    {
        control = GetComponent<SingleControlManager>();
    }

    public void OnPress(bool pressed)
    {
        if (!pressed)
        {
            if (Level.ActiveLevel.ActiveAircraft.MachineGun.IsFiring)
            {
                Level.ActiveLevel.ActiveAircraft.MachineGun.FireEnd();
                InputManager.ActiveInputManager.SetView(originalView);
                if (Level.ActiveLevel.CameraView != 3)
                {
                    Level.ActiveLevel.ActiveAircraft.MachineGun.transform.localEulerAngles = new Vector3(30.0f, 10.0f, 0.0f);
                    Level.ActiveLevel.ActiveAircraft.MachineGun.lastFireTime = 0.0f;
                }
            }
            else
            {
                // A tap: clearing timeToStart keeps Update from starting fire on a later frame.
                timeToStart = 0.0f;
                if (Level.ActiveLevel.CameraView != 3)
                {
                    InputManager.ActiveInputManager.SetView(3);
                    Level.ActiveLevel.ActiveAircraft.MachineGun.transform.localEulerAngles = lastPosition;
                }
                else
                {
                    InputManager.ActiveInputManager.SetView(Master.CameraView);
                    Level.ActiveLevel.ActiveAircraft.MachineGun.transform.localEulerAngles = new Vector3(30.0f, 10.0f, 0.0f);
                    Level.ActiveLevel.ActiveAircraft.MachineGun.lastFireTime = 0.0f;
                }
            }
        }
        else
        {
            // E.g. a press at 10.0 s gives 10.2 s; releasing before then takes the tap path.
            timeToStart = Time.realtimeSinceStartup + 0.2f;
            if (Level.ActiveLevel.CameraView == 3)
            {
                lastPosition = Level.ActiveLevel.ActiveAircraft.MachineGun.transform.localEulerAngles;
            }
        }

        _pressed = pressed;
    }

    void Update()
    {
        if (_pressed && timeToStart > 0.0f && Time.realtimeSinceStartup > timeToStart)
        {
            timeToStart = 0.0f;
            originalView = Level.ActiveLevel.CameraView;

            if (Level.ActiveLevel.CameraView != 3)
            {
                InputManager.ActiveInputManager.SetView(3);
            }
            
            Level.ActiveLevel.ActiveAircraft.MachineGun.transform.localEulerAngles = lastPosition;
            Level.ActiveLevel.ActiveAircraft.MachineGun.Mode = true;
            Level.ActiveLevel.ActiveAircraft.MachineGun.FireStart();
        }
    }
}
