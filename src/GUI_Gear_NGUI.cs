/*
 * Keeps the landing-gear switch and its indicators in step with the gear. OnSwitch starts the gear
 * moving the other way, shows the moving indicator and forces the control visible for 7 seconds.
 * Update then hides that indicator and lights the down one only if the gear ended DOWN.
 */
using UnityEngine;

public class GUI_Gear_NGUI : MonoBehaviour {

	public GameObject GearMoving;
	public GameObject GearDown;
	
	bool isGearMoving = false;
	float timeWhenFinishGearChanging = 0;
	
	SingleControlManager_SwitchGear control_switch;
	
	// Use this for initialization
	void Awake () {
		control_switch = GetComponent<SingleControlManager_SwitchGear>();
	}
	
	// Use this for initialization
	void Start () {
		
		control_switch.Checked = InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN;
		
		if(control_switch.Checked) {
			GearDown.SetActive(true);
		}
		
	}
	
	// Use this for initialization
	void OnEnable () {
		if(InputManager.ActiveInputManager != null && control_switch.Inizialized) {
			control_switch.Checked = InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN  || InputManager.ActiveInputManager.StatoLandingGear == eGearState.TODOWN;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Master.Paused)
			return;
		
		if(isGearMoving && Time.time > timeWhenFinishGearChanging) {
			isGearMoving = false;	
			
			if(Level.ActiveLevel != null) {
				control_switch.ForceShow = false;
			}
			
			GearMoving.SetActive(false);
			GearDown.SetActive(InputManager.ActiveInputManager.StatoLandingGear == eGearState.DOWN);		
		}
		
	}
	
	void OnSwitch() {
		isGearMoving = true;
		GearDown.SetActive(false);
		GearMoving.SetActive(true);
		timeWhenFinishGearChanging = Time.time + 7;
		
		control_switch.ForceShow = true;
		
		// Only UP lowers the gear; any other state, including one mid-move, raises it.
		if(InputManager.ActiveInputManager.StatoLandingGear == eGearState.UP)
			InputManager.ActiveInputManager.AnimLandingGearDown();
		else
			InputManager.ActiveInputManager.AnimLandingGearUp();
	}
}
