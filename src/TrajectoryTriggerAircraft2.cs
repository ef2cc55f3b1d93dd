using UnityEngine;

/// <summary>
/// Trajectory trigger for airdefense planes.
/// </summary>
public class TrajectoryTriggerAircraft2 : TrajectoryTrigger {

    /// <summary>
    /// The simplify follow.
    /// </summary>
    public bool SimplifyFollow;
    /// <summary>
    /// The rotation speed.
    /// </summary>
    public float RotationSpeed = 1f;
    /// <summary>
    /// The speed factor.
    /// </summary>
    public float SpeedFactor = 5f;
    /// <summary>
    /// The target distance.
    /// </summary>
    public float TargetDistance = 200f;
    
    /// <summary>
    /// Raises the trigger enter event.
    /// </summary>
    /// <param name="other">Other.</param>
    protected override void OnTriggerEnter(Collider other) {
        if (other.name == TriggerColliderName) {
            // Unlike the base trigger, the controller is taken from the collider's own object.
            TrajectoryControllerAircraft tca = other.transform.GetComponent<TrajectoryControllerAircraft>();
            // Assigned even when null. A null target makes the controller stop the aircraft.
            tca.NextTarget = NextTarget;

            if (OverridesSpeed) {
                tca.TargetSpeed = TargetSpeed;
            }

            // These settings are always overwritten, whatever OverridesSpeed says.
            tca.SimplifyFollow = SimplifyFollow;
            tca.RotationSpeed = RotationSpeed;
            tca.SpeedFactor = SpeedFactor;
            tca.TargetDistance = TargetDistance;

            if (!string.IsNullOrEmpty(Message)) {
                Level.ActiveLevel.SendMessage(Message, SendMessageOptions.DontRequireReceiver);
                other.transform.SendMessage(Message, SendMessageOptions.DontRequireReceiver);
            }
            
        }
    }
}
