/*
 * Lets the radar key press the radar button by sending it OnClick, unless the game is paused or
 * its controls are disabled.
 */
using UnityEngine;

public class GUI_Radar_NGUI : MonoBehaviour {
	SingleControlManager_Button control_switch;
	
	void Awake () {
		control_switch = GetComponent<SingleControlManager_Button>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Master.Paused)
			return;	
		
		if(Input.GetKeyDown(InputKeys.KeyRadar) && !control_switch.ControlsDisabled) {
			control_switch.GetComponentInChildren<UIButton>().SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}
}
