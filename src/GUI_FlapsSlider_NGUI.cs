/*
 * Links a UI slider to the flap angle: the slider selects one of five angles, and on each unpaused
 * frame the input manager's flaps ease toward that choice.
 */
using UnityEngine;

public class GUI_FlapsSlider_NGUI : MonoBehaviour {
	float requestedFlapsAngle;
	
	UISlider slider;
	
	void Awake () {
		slider = GetComponentInChildren<UISlider>();
	}
	
	// Use this for initialization
	void OnEnable () {
		if(InputManager.ActiveInputManager != null) {
			
			requestedFlapsAngle = InputManager.ActiveInputManager.Flaps;
			
			// The mapping is inverse, so slider 1 means angle 0 and slider 0 means 40. Any stored
			// angle outside the list, including 40, sets the slider to 0.
			if(requestedFlapsAngle == 0) {
				slider.value = 1;	
			} else if(requestedFlapsAngle == 10) {
				slider.value = 0.75f;
			} else if(requestedFlapsAngle == 15) {
				slider.value = 0.5f;
			} else if(requestedFlapsAngle == 25) {
				slider.value = 0.25f;
			} else {
				slider.value = 0;
			}
			
		}
	}	
	
	// On change function
	public void OnSlideChange() {
		float val = 1 - slider.value;	
		
		// Thresholds sit midway between the quarter steps, so 0.3 becomes 10; the last band ends
		// at 0.875, so 0.8 still gives 25.
		if(val < 0.125f) {
			requestedFlapsAngle = 0;	
		} else if(val >= 0.125f && val < 0.375f) {
			requestedFlapsAngle = 10;	
		} else if(val >= 0.375f && val < 0.625f) {
			requestedFlapsAngle = 15;	
		} else if(val >= 0.625f && val < 0.875f) {
			requestedFlapsAngle = 25;	
		} else {
			requestedFlapsAngle = 40;
		}
	}
	
	// Update is called once per frame
	protected virtual void Update () {
		if(Master.Paused)
			return;
		
		if(InputManager.ActiveInputManager.Flaps != requestedFlapsAngle) {
			// Lerp by deltaTime covers that fraction of the gap per frame and never quite arrives.
			// For example, going from 0 to 40 at 0.02 s per frame moves 0.8, so once within 1 the
			// angle snaps to the target.
			if(Mathf.Abs(InputManager.ActiveInputManager.Flaps - requestedFlapsAngle) < 1f) {
	            InputManager.ActiveInputManager.Flaps = requestedFlapsAngle;
			} else {
				InputManager.ActiveInputManager.Flaps = Mathf.Lerp(InputManager.ActiveInputManager.Flaps, requestedFlapsAngle, Time.deltaTime);
			}
		}
	}
}
