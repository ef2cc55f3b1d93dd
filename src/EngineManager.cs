using UnityEngine;

// The aircraft's engine: it starts, stops and spools up in a few seconds
public class EngineManager : MonoBehaviour {
	public bool Running = true;		// Motore acceso?
	public float SpoolTime = 5;		// Tempo per arrivare a regime
	public float Power = 1;			// Regime del motore (0-1)

	// Starts the engine
	public void FireEngine() {
		Running = true;
		if (audio != null)
			audio.Play();
	}

	// Stops the engine (failure or fuel cut off)
	public void BrokeEngine() {
		Running = false;
		if (audio != null)
			audio.Stop();
	}

	void FixedUpdate() {
		Power = Mathf.MoveTowards(Power, Running ? 1 : 0, Time.deltaTime / SpoolTime);
	}
}
