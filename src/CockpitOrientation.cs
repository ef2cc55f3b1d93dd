using UnityEngine;

/// <summary>
/// A part of the cockpit that follows the aircraft's attitude (artificial horizon): when enabled it
/// lines up at once.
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
