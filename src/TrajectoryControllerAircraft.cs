/*
 * Flies a rigidbody along a trajectory whose children serve as waypoints. Start picks a start
 * waypoint and the one after it, then places and aims the object unless SetPosition already marked
 * it initialized. It then sets the velocity, or kinematic mode, from TargetSpeed. Each physics
 * step, outside replay and while playing unpaused, it steers toward NextTarget with a turn limit
 * that grows with speed. It also banks the first child by the measured yaw rate and eases speed
 * toward a target that can track the active aircraft. Triggers and callers redirect it through
 * SetNextTarget and the speed setters.
 */
using UnityEngine;

/// <summary>
/// Controller for physics based airdefense planes.
/// </summary>
public class TrajectoryControllerAircraft : TrajectoryControllerSimple {

    /// <summary>
    /// The simplify follow.
    /// </summary>
    public bool SimplifyFollow;
    /// <summary>
    /// The speed min.
    /// </summary>
    public float SpeedMin = 150f;
    /// <summary>
    /// The speed max.
    /// </summary>
    public float SpeedMax = 400f;
    /// <summary>
    /// The target distance.
    /// </summary>
    public float TargetDistance = 200f;
    /// <summary>
    /// The simplify delta speed.
    /// </summary>
    public float SimplifyDeltaSpeed = 10f;
    /// <summary>
    /// The initialized.
    /// </summary>
    protected bool initialized;
    /// <summary>
    /// The last orientation y.
    /// </summary>
    protected float lastOrientationY;
    /// <summary>
    /// The current target speed.
    /// </summary>
    protected float currentTargetSpeed;

    #region UNITY_METHODS

    /// <summary>
    /// Raises the start event.
    /// </summary>
    public override void Start() {

        currentSpeed = TargetSpeed;

        int index = 0;
        int childcounter = Trajectory.transform.childCount;

        if (RandomStart) {
            // The integer Random.Range excludes its upper bound, so with 5 children the index is 0
            // to 3 and the last child is never the start.
            index = Random.Range(0, childcounter - 1);
        } else {
            index = StartFromPoint;
        }
        
        int indexNext = index + 1;
        // Wraps past the last child to the first, so index 4 of 5 targets child 0.
        if (indexNext == childcounter) {
            indexNext = 0;
        }

        NextTarget = Trajectory.transform.GetChild(indexNext);
        
        // SetPosition sets initialized, so a placement made there is not overwritten by the
        // waypoint placement here.
        if (!initialized) {
            Vector3 newAircraftPosition = Trajectory.transform.GetChild(index).position;
            Vector3 targetPosition = Trajectory.transform.GetChild(indexNext).position;

            if (RandomStart) {
                // A random start places the object halfway between the two waypoints, not on one.
                transform.position = (newAircraftPosition + targetPosition) / 2f;
            } else {
                transform.position = newAircraftPosition;
            }

            transform.LookAt(targetPosition);
            
            // Seeds the previous yaw that FixedUpdate compares against to measure the turn rate.
            lastOrientationY = transform.eulerAngles.y;
            
            initialized = true;
        }

        // A zero or negative TargetSpeed leaves the body kinematic, and FixedUpdate skips
        // kinematic bodies entirely.
        if (TargetSpeed > 0f) {
            rigidbody.isKinematic = false;
            rigidbody.velocity = transform.forward * currentSpeed;
        } else {
            rigidbody.isKinematic = true;
        }

    }

    #endregion UNITY_METHODS

    #region PUBLIC_METHODS

    /// <summary>
    /// Sets the position.
    /// </summary>
    /// <param name="parent">Parent.</param>
    /// <param name="position">Position.</param>
    /// <param name="euler">Euler.</param>
    public void SetPosition(Transform parent, Vector3 position, Vector3 euler) {

        initialized = true;

        this.transform.parent = parent;
        this.transform.localPosition = position;
        this.transform.localEulerAngles = euler;
    }

    /// <summary>
    /// Sets the next target.
    /// </summary>
    /// <param name="index">Index.</param>
    public void SetNextTarget(int index) {
        // Indices at or past the child count wrap to the first child.
        if (index >= Trajectory.transform.childCount) {
            index = 0;
        }

        NextTarget = Trajectory.transform.GetChild(index);
    }

    /// <summary>
    /// Sets the next target.
    /// </summary>
    /// <param name="nextTarget">Next target.</param>
    public void SetNextTarget(Transform nextTarget) {
        NextTarget = nextTarget;
    }

    /// <summary>
    /// Sets the target speed.
    /// </summary>
    /// <param name="speed">Speed.</param>
    public void SetTargetSpeed(float speed) {
        // Leaving a zero speed detaches the object and makes it dynamic so FixedUpdate starts
        // steering it; FixedUpdate sets the velocity from then on.
        if (TargetSpeed == 0f) {
            this.transform.parent = null;
            rigidbody.isKinematic = false;
        }

        TargetSpeed = speed;
    }

    /// <summary>
    /// Sets the launch.
    /// </summary>
    /// <param name="speed">Speed.</param>
    public void SetLaunch(float speed) {

        // Tells the active carrier's Carrier component about the launch before the speed change
        // releases the object.
        Level.ActiveLevel.ActiveCarrier.GetComponent<Carrier>().Launch2();

        SetTargetSpeed(speed);

    }

    #endregion PUBLIC_METHODS

    #region PROTECTED_METHODS

    /// <summary>
    /// Raises the fixed update event.
    /// </summary>
    protected override void FixedUpdate() {
        // During replay the body is left untouched.
        if (!Master.Replay) {
            
            if (rigidbody.isKinematic == false) {
                if (Master.GameState == eGameState.PLAYING && Master.Paused == false && NextTarget != null) {
                    #region AI
                    // Speed tracking applies only when the active aircraft is faster than 100;
                    // otherwise the fixed TargetSpeed is used.
                    if (SimplifyFollow && Level.ActiveLevel.ActiveAircraft.Velocita > 100f) {
                        float distance2d = Vector2.Distance(new Vector2(Level.ActiveLevel.ActiveAircraft.transform.position.x, Level.ActiveLevel.ActiveAircraft.transform.position.z),
                            new Vector2(transform.position.x, transform.position.z));
                        // Negative when the aircraft is more than TargetDistance farther from
                        // NextTarget than this object is. For example, TargetDistance 200, own
                        // distance 500 and aircraft distance 900 give -200.
                        float disttarget = TargetDistance + Vector3.Distance(transform.position, NextTarget.position) - Vector3.Distance(Level.ActiveLevel.ActiveAircraft.transform.position, NextTarget.position);

                        // If the aircraft is far behind (over 1000 horizontally), this object
                        // slows to 100 below the aircraft but not under SpeedMin. If it is
                        // moderately behind, it goes slightly slower than the aircraft. Otherwise
                        // it goes 3×SimplifyDeltaSpeed faster, clamped. With the aircraft at 300
                        // and a delta of 10, the three cases give 200, 290 and 330.
                        if (distance2d > 1000 && disttarget < 0f) {
                            currentTargetSpeed = Mathf.Max(Level.ActiveLevel.ActiveAircraft.Velocita - 100f, SpeedMin);
                        } else if (distance2d < 1000 && distance2d > TargetDistance && disttarget < 0f) {
                            currentTargetSpeed = Mathf.Clamp(Level.ActiveLevel.ActiveAircraft.Velocita - SimplifyDeltaSpeed, SpeedMin, SpeedMax);
                        } else {
                            currentTargetSpeed = Mathf.Clamp(Level.ActiveLevel.ActiveAircraft.Velocita + SimplifyDeltaSpeed * 3f, SpeedMin, SpeedMax);
                        }

                    } else {
                        currentTargetSpeed = TargetSpeed;
                    }
                    #endregion
                    
                    float turnRate = 0f;
                    if (Time.deltaTime > 0f) {
                        // Yaw change per second since the last step. DeltaAngle wraps the change
                        // into -180..180, so yaw moving from 359 to 1 in 0.02 s gives -100, not a
                        // huge value.
                        turnRate = Mathf.DeltaAngle(transform.eulerAngles.y, lastOrientationY) / Time.deltaTime;
                    }

                    lastOrientationY = transform.eulerAngles.y;

                    // LookAt does not take slerp
                    Vector3 currentDirection = NextTarget.position - transform.position;
                    // The turn limit in radians grows with speed: at 0.02 s, speed 300 and
                    // RotationSpeed 1 it is about 0.0043 radians per step.
                    float maximumRotation = Time.deltaTime / 1400f * currentSpeed * RotationSpeed;

                    Vector3 newDirection = Vector3.RotateTowards(transform.forward, currentDirection, maximumRotation, 0f);
                    transform.rotation = Quaternion.LookRotation(newDirection);

                    // Zeroing z keeps the root level; the visible bank is applied to the first
                    // child instead.
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0f);
                    //Roll the model
                    transform.GetChild(0).localEulerAngles = new Vector3(transform.eulerAngles.x, 180, Mathf.LerpAngle(transform.GetChild(0).localEulerAngles.z, - turnRate * 2f, Time.deltaTime)); 

                    // Each step closes a fraction, Time.deltaTime×SpeedFactor, of the gap, so the
                    // speed approaches the target smoothly instead of jumping.
                    currentSpeed = Mathf.Lerp(currentSpeed, currentTargetSpeed, Time.deltaTime * SpeedFactor);
                    rigidbody.velocity = transform.forward * currentSpeed;

                } else {
                    // When the game is not playing, is paused or has no target, the dynamic body
                    // is held still.
                    rigidbody.velocity = Vector3.zero;
                    
                }
            }
        }
    }
    #endregion PROTECTED_METHODS

}
