/*
 * A click asks the active input manager to set its calibration.
 */
using UnityEngine;

public class GUI_Calibrate_NGUI : MonoBehaviour {
	public void OnClick() {
		InputManager.ActiveInputManager.SetCalibration();
	}
}
