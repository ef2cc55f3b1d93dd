/*
 * Syncs the vertical switch from the state manager's Vertical flag on Start and on later enables.
 * When toggled, it passes the switch's Checked value to the input manager.
 */
using UnityEngine;

public class GUI_Vertical_NGUI : MonoBehaviour {

	SingleControlManager_SwitchVertical control_switch;
	
	void Awake () {
		control_switch = GetComponent<SingleControlManager_SwitchVertical>();
	}
	
	void Start () {
		control_switch.Checked = StateManager.ActiveStateManager.Vertical;
	}
	
	// Use this for initialization
	void OnEnable () {
		if(InputManager.ActiveInputManager != null && control_switch.Inizialized) {
			control_switch.Checked = StateManager.ActiveStateManager.Vertical;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Master.Paused)
			return;
		
	}
	
	public void OnSwitch() {			
		
		InputManager.ActiveInputManager.SetVertical(control_switch.Checked);

	}
}
