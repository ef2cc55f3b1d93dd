using UnityEngine;

/// <summary>
/// Parte del cockpit che segue l'assetto dell'aereo (orizzonte artificiale): all'attivazione si
/// riallinea subito.
/// </summary>
public class CockpitOrientation : MonoBehaviour
{
	public void OnEnable()
	{
		LateUpdate();
	}

	void LateUpdate()
	{
		if (Level.ActiveLevel != null && Level.ActiveLevel.ActiveAircraft != null) {
			Vector3 e = Level.ActiveLevel.ActiveAircraft.transform.eulerAngles;
			transform.localEulerAngles = new Vector3(0, 0, -e.z);
		}
	}
}
