/*
 * Replay frame for Aircraft2 built on ObjectFrameDE; of its own fields, Aircraft2 writes and reads
 * only StatoAereo, Potenza and GearState.
 */
using UnityEngine;

public class ObjectFrameAircraft2 : ObjectFrameDE {

	public eAereoState StatoAereo;
	public float AsseH;
	public float AsseV;
	public float Potenza;
	public float Airbrake;
	public Vector3 CameraGroupPosition;
	public Vector3 CameraGroupEulerAngles;
	public bool Vertical;
	public bool HookVisible = false;
	public bool RefuelVisible ;
	public eGearState GearState;
	public bool Agganciato = false;
	public float EnginesAngle;
	public float WingsAngle;
	public float Flaps;
}
