/*
 * Handles trigger contacts on a rope segment. A SealRescue object is attached to an empty segment
 * and told to Climb. An enabled RopeTarget is frozen and snapped onto the second-to-last rope
 * point of the active aircraft, then reported through Roped.
 */
using UnityEngine;

public class RopeSegment : MonoBehaviour {

    void OnTriggerEnter(Collider other) {
        // Only a segment with no children takes a seal, so one segment never carries two.
        if (other.GetComponent<SealRescue>() != null && this.transform.childCount == 0) {
            other.rigidbody.isKinematic = true;
            other.collider.enabled = false;
            other.transform.parent = transform;
            other.GetComponent<SealRescue>().Climb();
        }
        else if (other.GetComponent<RopeTarget>() != null && other.GetComponent<RopeTarget>().enabled) {
            // The point comes from the active aircraft's rope, read as Aircraft_MH60, not from
            // this segment.
            Transform find_point = (Level.ActiveLevel.ActiveAircraft as Aircraft_MH60).Rope.RopePoints[(Level.ActiveLevel.ActiveAircraft as Aircraft_MH60).Rope.RopePoints.Length-2];
            // If that point already holds a child, the target is left untouched.
            if (find_point.childCount == 0) {
                other.GetComponent<RopeTarget>().Roped();
                other.GetComponent<TargetTag>().enabled = false; //Sono stato ripescato, quindi non sono più un bersaglio
                other.rigidbody.isKinematic = true;
                other.rigidbody.detectCollisions = false;
                other.rigidbody.Sleep();
                other.transform.parent = find_point;
                other.transform.localPosition = Vector3.zero;
                other.transform.localEulerAngles = Vector3.zero;
            }
        }
    }
}
