using UnityEngine;

// Chiama UpdateEvery a intervalli regolari mentre e' attivo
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
