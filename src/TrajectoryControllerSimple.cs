using UnityEngine;

/// <summary>
/// Moves the object along the child points of Trajectory, round a closed loop, at the speed TargetSpeed.
/// The carrier uses it; TrajectoryControllerAircraft extends it for the enemy aircraft.
/// </summary>
public class TrajectoryControllerSimple : MonoBehaviour
{
	public Transform Trajectory;
	public int StartFromPoint;
	public bool RandomStart;
	public float TargetSpeed = 15f;
	public float SpeedFactor = 1f;													// Rapidità con cui la velocità raggiunge TargetSpeed
	public float RotationSpeed = 1f;												// Gradi al secondo di virata per unità di velocità
	public float ReachDistance = 50f;												// Distanza a cui un punto si considera raggiunto
	[HideInInspector] public Transform NextTarget;
	[HideInInspector] public float currentSpeed;

	public virtual void Start()
	{
		int count = Trajectory.childCount;
		int index = RandomStart ? Random.Range(0, count) : StartFromPoint % count;
		transform.position = Trajectory.GetChild(index).position;
		NextTarget = Trajectory.GetChild((index + 1) % count);
		transform.LookAt(new Vector3(NextTarget.position.x, transform.position.y, NextTarget.position.z));
		currentSpeed = TargetSpeed;
	}

	protected virtual void FixedUpdate()
	{
		// In a replay only the recorded frames move it
		if (Master.Replay && rigidbody != null) {
			rigidbody.velocity = Vector3.zero;
		}
		if (NextTarget == null || Master.Replay) {
			return;
		}
		Vector3 toTarget = NextTarget.position - transform.position;
		toTarget.y = 0;
		if (toTarget.magnitude < ReachDistance) {
			NextTarget = Trajectory.GetChild((NextTarget.GetSiblingIndex() + 1) % Trajectory.childCount);
			return;
		}
		float turn = Mathf.DeltaAngle(transform.eulerAngles.y, Quaternion.LookRotation(toTarget).eulerAngles.y);
		float maxTurn = RotationSpeed * Time.deltaTime;
		transform.Rotate(new Vector3(0, Mathf.Clamp(turn, -maxTurn, maxTurn), 0), Space.World);
		currentSpeed = Mathf.Lerp(currentSpeed, TargetSpeed, Time.deltaTime * SpeedFactor);
		if (rigidbody != null && !rigidbody.isKinematic) {
			rigidbody.velocity = transform.forward * currentSpeed;
		} else {
			transform.position += transform.forward * currentSpeed * Time.deltaTime;
		}
	}
}
