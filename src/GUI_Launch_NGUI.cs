using UnityEngine;

public class GUI_Launch_NGUI : MonoBehaviour {
	SingleControlManager control_switch;

	void Awake () {
		control_switch = GetComponent<SingleControlManager>();
	}

	// Update is called once per frame
	void Update () {
		// Only the pause check runs; the switch is fetched but never used here.
		if(Master.Paused)
			return;	
		
	}
}
