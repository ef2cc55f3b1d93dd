using UnityEngine;

// Calls UpdateEvery at regular intervals while active
public class GUI_UpdateEvery : MonoBehaviour {
	public float Interval = 0.25f;

	protected virtual void OnEnable() {
		InvokeRepeating("UpdateEvery", 0f, Interval);
	}

	protected virtual void OnDisable() {
		CancelInvoke("UpdateEvery");
	}

	protected virtual void UpdateEvery() {
	}
}
