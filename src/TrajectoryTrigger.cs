using UnityEngine;

/// <summary>
/// Trajectory trigger. Used to drive smoothly the controlled objects through check-points.
/// </summary>
public class TrajectoryTrigger : MonoBehaviour {
    /// <summary>
    /// The next target.
    /// </summary>
    public Transform NextTarget;
    /// <summary>
    /// The overrides speed.
    /// </summary>
    public bool OverridesSpeed;
    /// <summary>
    /// The message.
    /// </summary>
    public string Message = string.Empty;
    /// <summary>
    /// The name of the trigger collider.
    /// </summary>
    public string TriggerColliderName = string.Empty;
    /// <summary>
    /// The target speed.
    /// </summary>
    public float TargetSpeed = 15f;
    /// <summary>
    /// Raises the trigger enter event.
    /// </summary>
    /// <param name="other">Other.</param>
    protected virtual void OnTriggerEnter(Collider other) {
        // Reacts only to the collider with this exact name.
        if (other.name == TriggerColliderName) {
            // The controller is looked up on the collider's parent. Colliders without a parent or
            // controller are ignored.
            if (other.transform.parent != null) {
                if (other.transform.parent.GetComponent<TrajectoryControllerSimple>() != null) {
                    // A null NextTarget keeps the current target.
                    if (NextTarget != null) {
                        other.transform.parent.GetComponent<TrajectoryControllerSimple>().NextTarget = NextTarget;
                    }

                    if (OverridesSpeed) {
                        other.transform.parent.GetComponent<TrajectoryControllerSimple>().TargetSpeed = TargetSpeed;
                    }

                    // Message is a method name sent to both the level and the controlled object.
                    // Missing receivers are ignored.
                    if (!string.IsNullOrEmpty(Message)) {
                        Level.ActiveLevel.SendMessage(Message, SendMessageOptions.DontRequireReceiver);
                        other.transform.parent.SendMessage(Message, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }
}
