/*
 * A gear switch variant that only starts a gear move in the ATERRA state and when no move is
 * running; any other press just inverts Checked. A started move forces the control visible until
 * Update sees that 7 seconds have passed.
 */
using UnityEngine;

public class GUI_Gear_WithBrake_NGUI : MonoBehaviour {
	
	bool isGearMoving = false;
	float timeWhenFinishGearChanging = 0;
	
	SingleControlManager_Slider_And_Switch control_switch;
	
	// Use this for initialization
	void Awake () {
		control_switch = GetComponent<SingleControlManager_Slider_And_Switch>();
	}
	
	// Use this for initialization
	void Start () {
		
		control_switch.Checked = InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN;

	}
	
	// Use this for initialization
	void OnEnable () {
		if(InputManager.ActiveInputManager != null && control_switch.Inizialized) {
			control_switch.Checked = InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Master.Paused)
			return;
		
		// While isGearMoving is set, OnSwitch refuses to start another move, so this 7 second
		// window also blocks switching.
		if(isGearMoving && Time.time > timeWhenFinishGearChanging) {
			isGearMoving = false;	
			
			control_switch.ForceShow = false;		
		}
		
	}
	
	void OnSwitch() {
		Debug.Log("Switch");
		if((InputManager.ActiveInputManager.StatoAereo == eStatoAereo.ATERRA) && !isGearMoving) {
			isGearMoving = true;
			timeWhenFinishGearChanging = Time.time + 7;
			
			control_switch.ForceShow = true;
			
			if(InputManager.ActiveInputManager.StatoLandingGear == eGearState.UP)
				InputManager.ActiveInputManager.AnimLandingGearDown();
			else
				InputManager.ActiveInputManager.AnimLandingGearUp();
		} else {
			control_switch.Checked = !control_switch.Checked;
		}
	}
}
