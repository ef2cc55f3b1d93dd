using UnityEngine;

/// <summary>
/// At the end of the game the camera group turns slowly around the aircraft.
/// </summary>
public class RotateAR2 : MonoBehaviour
{
	public float Speed = 10;														// Gradi al secondo

	void Update()
	{
		if (Level.ActiveLevel == null || Level.ActiveLevel.ActiveAircraft == null) {
			return;
		}
		transform.RotateAround(Level.ActiveLevel.ActiveAircraft.transform.position, Vector3.up, Speed * Time.deltaTime);
		transform.LookAt(Level.ActiveLevel.ActiveAircraft.transform.position);
	}
}
