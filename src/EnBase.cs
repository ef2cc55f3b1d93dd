using UnityEngine;

/// <summary>
/// Enemy base: it shows itself when the aircraft enters its range, can lock on it (ILS alarm)
/// and locks on it after AcquireTime seconds within range.
/// </summary>
public class EnBase : MonoBehaviour
{
	public float RevealDistance = 6000;
	public float AcquireDistance = 3000;
	public float AcquireTime = 3;
	public bool ShowIls = true;
	[HideInInspector] public bool Revealed;
	[HideInInspector] public bool Acquirable;
	[HideInInspector] public bool Acquired;
	float inRange;

	void FixedUpdate()
	{
		if (Level.ActiveLevel == null || Level.ActiveLevel.ActiveAircraft == null) {
			return;
		}
		float d = Vector3.Distance(Level.ActiveLevel.ActiveAircraft.transform.position, transform.position);
		Revealed |= d < RevealDistance;
		Acquirable = d < AcquireDistance;
		inRange = Acquirable ? inRange + Time.deltaTime : 0;
		Acquired = inRange >= AcquireTime;
	}
}
