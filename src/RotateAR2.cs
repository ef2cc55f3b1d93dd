using UnityEngine;

/// <summary>
/// A fine partita il gruppo delle camere gira lentamente attorno all'aereo.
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
