using UnityEngine;

// Fune dell'elicottero: una catena di punti appesi, ognuno a distanza fissa dal precedente
public class Rope : MonoBehaviour {
	public Transform[] RopePoints;		// Punti della fune, dal verricello all'estremita'
	public float SegmentLength = 2;		// Distanza tra due punti

	void LateUpdate() {
		if (RopePoints == null)
			return;
		for (int i = 1; i < RopePoints.Length; i++) {
			// Ogni punto scende per gravita' e resta a SegmentLength dal precedente
			Vector3 anchor = RopePoints[i - 1].position;
			Vector3 p = RopePoints[i].position + Vector3.down * 9.81f * Time.deltaTime;
			Vector3 d = p - anchor;
			RopePoints[i].position = anchor + (d.sqrMagnitude > 0 ? d.normalized : Vector3.down) * SegmentLength;
		}
	}
}
