using UnityEngine;

/// <summary>
/// Optical landing system: measures the active aircraft's angles from the glide
/// path (VAngle, in degrees above or below the ideal slope) and from the runway's axis (HAngle).
/// </summary>
public class Iflols : MonoBehaviour
{
	public bool IsCarrier = true;
	public float GlideSlope = 3.5f;													// Pendenza ideale in gradi
	[HideInInspector] public float VAngle;
	[HideInInspector] public float HAngle;

	void Update()
	{
		if (Level.ActiveLevel == null || Level.ActiveLevel.ActiveAircraft == null) {
			return;
		}
		Vector3 d = Level.ActiveLevel.ActiveAircraft.transform.position - transform.position;
		float horizontal = new Vector2(d.x, d.z).magnitude;
		VAngle = Mathf.Atan2(d.y, horizontal) * Mathf.Rad2Deg - GlideSlope;
		HAngle = Mathf.Abs(Mathf.DeltaAngle(Mathf.Atan2(-d.x, -d.z) * Mathf.Rad2Deg, transform.eulerAngles.y));
	}
}
