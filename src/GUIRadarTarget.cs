using UnityEngine;

/// <summary>
/// Radar blip placed at distance divided by Factor from the centre and rotated relative to the
/// aircraft heading.
/// </summary>
public class GUIRadarTarget : MonoBehaviour {
	public float Factor = 50000f;
	public float Limit  = 0.06f;
	
	void FixedUpdate() {
		if (StateManager.ActiveStateManager != null) {
			Vector3 aircraftPosition = StateManager.ActiveStateManager.AircraftPosition;
			float aircraftAngle  = StateManager.ActiveStateManager.AircraftEulerAngles.y;
			
			// Hidden every step, and shown again only when a named target's blip (distance over Factor) falls within Limit.
			renderer.enabled = false;
			
			if (!string.IsNullOrEmpty(StateManager.ActiveStateManager.TargetName)) {
				Vector3 targetPosition = StateManager.ActiveStateManager.TargetPosition;
				float targetAngle  = StateManager.ActiveStateManager.TargetEulerAngles.y;
				float distance     = Vector3.Distance(aircraftPosition, targetPosition);
				
				if (distance / Factor < Limit) {
					float deltaX = (aircraftPosition.x - targetPosition.x);
					float deltaZ = (aircraftPosition.z - targetPosition.z);
					
					float angle = (Mathf.Atan2(deltaX, deltaZ) * Mathf.Rad2Deg) - 270f - aircraftAngle;
					float x = angle + 90f;
					float y = -targetAngle + aircraftAngle + x;
					
					transform.localEulerAngles = new Vector3(0f, 0f, y);
					// Distance 1500 with Factor 50000 puts the blip 0.03 units out.
					transform.localPosition = new Vector3(0f, distance / Factor, 0f);
					
					renderer.enabled = true;
				}
			}
		}
	}
}
