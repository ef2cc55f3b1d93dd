using UnityEngine;

// The helicopter's rope: a chain of hanging points, each at a fixed distance from the one before
public class Rope : MonoBehaviour {
	public Transform[] RopePoints;		// Punti della fune, dal verricello all'estremita'
	public float SegmentLength = 2;		// Distanza tra due punti

	void LateUpdate() {
		if (RopePoints == null)
			return;
		for (int i = 1; i < RopePoints.Length; i++) {
			// Each point falls by gravity and stays SegmentLength from the one before
			Vector3 anchor = RopePoints[i - 1].position;
			Vector3 p = RopePoints[i].position + Vector3.down * 9.81f * Time.deltaTime;
			Vector3 d = p - anchor;
			RopePoints[i].position = anchor + (d.sqrMagnitude > 0 ? d.normalized : Vector3.down) * SegmentLength;
		}
	}
}
