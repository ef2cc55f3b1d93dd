/*
 * Drives a dust particle system for the parent aircraft. While Altitude is under 35, Vertical is
 * true and Stato is neither ESPLOSO nor COLLISIONETERRA, the dust plays. It moves to the point a
 * 50-unit downward raycast hits and scales its size and opacity by its height below the parent.
 * Otherwise it is paused and cleared.
 */
using UnityEngine;

public class VerticalDust : MonoBehaviour {
    private Aircraft aircraft;
    public LayerMask layermask = (1 << 13) | (1 << 15);

    void Awake() {
        aircraft = transform.parent.GetComponent<Aircraft>();
    }

    void Update () {
        if (aircraft.Altitude < 35 && aircraft.Vertical && aircraft.Stato != eAereoState.ESPLOSO && aircraft.Stato != eAereoState.COLLISIONETERRA) {
            if (!particleSystem.isPlaying) particleSystem.Play();
            Ray ray = new Ray(new Vector3(transform.parent.position.x, transform.parent.position.y , transform.parent.position.z), -transform.parent.up);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 50, layermask))
                transform.position = new Vector3(hit.point.x, hit.point.y+0.3f, hit.point.z);
            else
                transform.localPosition = new Vector3(transform.localPosition.x, -30, transform.localPosition.z);
            // Local height -10 gives size 2, clamped to the 1.5 to 5 range.
            particleSystem.startSize = Mathf.Clamp( Mathf.Abs( transform.localPosition.y / 5 ), 1.5f, 5f);
            // Alpha falls from 0.8 at the parent to 0 at 35 or more units below.
            particleSystem.startColor = new Color(1f, 1f, 1f, 0.8f - Mathf.Clamp(Mathf.Abs(transform.localPosition.y) / 35f, 0f, 0.8f));
        }
        else {
            if (particleSystem.isPlaying) {
                particleSystem.Pause();
                particleSystem.Clear();
            }
        }
	}
}
