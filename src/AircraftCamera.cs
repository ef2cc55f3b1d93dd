/*
 * Sets both level cameras to this object's field of view and mounts the main camera here with zero
 * local offset and rotation.
 */
using UnityEngine;

public class AircraftCamera : MonoBehaviour {

    public float FieldOfView = 60;

    public virtual void Init()
    {
        Level.ActiveLevel.MainCamera.camera.fieldOfView = FieldOfView;
        Level.ActiveLevel.AircraftCamera.camera.fieldOfView = FieldOfView;
        Level.ActiveLevel.MainCamera.transform.parent = transform;
        Level.ActiveLevel.MainCamera.transform.localPosition = Vector3.zero;
        Level.ActiveLevel.MainCamera.transform.localEulerAngles = Vector3.zero;
    }
}
