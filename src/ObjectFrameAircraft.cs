/*
 * Replay frame data for an aircraft, extending ObjectFrame with StatoAereo, control axes, Potenza,
 * camera group pose, gear and visibility flags, and engine, wing and flap angles.
 */
using UnityEngine;

public class ObjectFrameAircraft : ObjectFrame
{
    public eAereoState StatoAereo;

    public float AsseH;
    public float AsseV;
    public float Potenza;
    public float Airbrake;

    public Vector3 CameraGroupPosition;
    public Vector3 CameraGroupEulerAngles;

    public bool Vertical;

	public bool HookVisible = false ;
	public bool RefuelVisible = false;
	public eGearState GearState;
	public bool Agganciato = false;

	public float EnginesAngle;
	public float WingsAngle;
	public float Flaps;	

}
