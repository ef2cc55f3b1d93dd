/*
 * Mirrors the wings state on a switch and, when toggled, folds the wings down from UP or up from
 * DOWN.
 */
using UnityEngine;

public class GUI_Wings_NGUI : MonoBehaviour {

	SingleControlManager_SwitchWings control_switch;

	void Awake () {
		control_switch = GetComponent<SingleControlManager_SwitchWings>();
	}

	void Start () {
		control_switch.Checked = InputManager.ActiveInputManager.StatoWings == eGearState.DOWN;
	}

	// Use this for initialization
	void OnEnable () {
		if(InputManager.ActiveInputManager != null && control_switch.Inizialized) {
			control_switch.Checked = InputManager.ActiveInputManager.StatoWings == eGearState.DOWN || InputManager.ActiveInputManager.StatoWings == eGearState.TODOWN;
		}
	}

	// Update is called once per frame
	void Update () {
		if(Master.Paused)
			return;
	}

	void OnSwitch() {
		 
		// A press while the wings are in any other state, such as mid-move, starts nothing.
		if(InputManager.ActiveInputManager.StatoWings == eGearState.UP)
			InputManager.ActiveInputManager.AnimWingsDown();
		else if(InputManager.ActiveInputManager.StatoWings == eGearState.DOWN)
			InputManager.ActiveInputManager.AnimWingsUp();
	}
}
