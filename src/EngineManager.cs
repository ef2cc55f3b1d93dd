using UnityEngine;

// Motore dell'aereo: si accende, si spegne e arriva a regime in qualche secondo
public class EngineManager : MonoBehaviour {
	public bool Running = true;		// Motore acceso?
	public float SpoolTime = 5;		// Tempo per arrivare a regime
	public float Power = 1;			// Regime del motore (0-1)

	// Accende il motore
	public void FireEngine() {
		Running = true;
		if (audio != null)
			audio.Play();
	}

	// Spegne il motore (guasto o carburante chiuso)
	public void BrokeEngine() {
		Running = false;
		if (audio != null)
			audio.Stop();
	}

	void FixedUpdate() {
		Power = Mathf.MoveTowards(Power, Running ? 1 : 0, Time.deltaTime / SpoolTime);
	}
}
