using UnityEngine;

// A replay frame of an object
public class ObjectFrame {
	public Vector3 Position;
	public Vector3 EulerAngles;
	public string Events = string.Empty;	// Eventi avvenuti nel fotogramma (suoni, esplosioni...)
}
