/*
 * Pressing adds Value to a static target and releasing subtracts it, so all instances share one
 * sum. Each frame the rudder eases toward that sum.
 */
using UnityEngine;

public class GUI_Rudder_NGUI : MonoBehaviour {
	
	protected static float targetValue = 0;
	
	void Start () {
		targetValue = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Master.Paused)
			return;

		InputManager.ActiveInputManager.Rudder = Mathf.Lerp(InputManager.ActiveInputManager.Rudder, targetValue, Time.deltaTime);
	}
			
	public float Value = 1;
	public void OnPress(bool val) {
		if(val) {
			targetValue += Value;
		} else {
			targetValue -= Value;
		}
	}
}
