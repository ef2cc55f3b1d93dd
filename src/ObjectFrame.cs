using UnityEngine;

// Fotogramma di replay di un oggetto
public class ObjectFrame {
	public Vector3 Position;
	public Vector3 EulerAngles;
	public string Events = string.Empty;	// Eventi avvenuti nel fotogramma (suoni, esplosioni...)
}
