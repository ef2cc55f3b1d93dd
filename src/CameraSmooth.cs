using UnityEngine;

/// <summary>
/// Follows the target from behind, at a given distance and height, with a smooth chase.
/// SmoothIn makes the first approach slower.
/// </summary>
public class CameraSmooth : MonoBehaviour
{
	public Transform Target;
	public float distance = 20;
	public float height = 5;
	public float Damping = 3;
	float smoothIn = 1;

	public void SmoothIn()
	{
		smoothIn = 0;
	}

	void LateUpdate()
	{
		if (Target == null) {
			return;
		}
		smoothIn = Mathf.Min(1, smoothIn + Time.deltaTime / 2);
		Vector3 wanted = Target.position - Target.forward * distance + Vector3.up * height;
		float t = Mathf.Clamp01(Time.deltaTime * Damping * smoothIn);
		transform.position = Vector3.Lerp(transform.position, wanted, t);
		transform.LookAt(Target.position);
	}
}
