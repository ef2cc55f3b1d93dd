/*
 * The slider sets a target airbrake value, and Update eases the input manager's Airbrake toward it
 * each frame.
 */
using UnityEngine;

public class GUI_BrakeSlider_NGUI : MonoBehaviour {
	private const float TRANSITION_SPEED = 0.1f;

	private float requestedAirBrakeValue;
	private UISlider slider;
	
	private void Awake() {
		slider = GetComponentInChildren<UISlider>();
	}
	
	private void Start() {
		requestedAirBrakeValue = InputManager.ActiveInputManager.Airbrake;
	}

	private void Update() {
		if (InputManager.ActiveInputManager.Airbrake != requestedAirBrakeValue) {
			// Snapping within 0.01 ends the approach, which the lerp alone would only near.
			if (Mathf.Abs(InputManager.ActiveInputManager.Airbrake - requestedAirBrakeValue) < 0.01f) {
				InputManager.ActiveInputManager.Airbrake = requestedAirBrakeValue;
			} else {
				// At 60 frames per second the factor is about 0.167, covering a sixth of the
				// remaining gap each frame.
				InputManager.ActiveInputManager.Airbrake = Mathf.Lerp(InputManager.ActiveInputManager.Airbrake, requestedAirBrakeValue, Time.deltaTime / TRANSITION_SPEED);
			}
		}
	}
	
	public void OnSliderChange() {
		// The eased value is rounded to three decimals, so 0.2504 becomes 0.25.
		requestedAirBrakeValue = Mathf.Round(Easing.EaseIn(slider.value, EasingType.Quadratic)*1000)/1000f;
	}
}
