using UnityEngine;

// Ruota dell'aereo: sa se tocca una superficie e quale, e lo dice all'aereo
public class Wheel : MonoBehaviour {
	public string ColliderName = string.Empty;	// Nome del collider toccato per ultimo
	public bool Touched;						// La ruota tocca qualcosa?
	Aircraft aircraft;

	void Awake() {
		aircraft = NGUITools.FindInParents<Aircraft>(gameObject);
	}

	void Touch(Collider other) {
		Touched = true;
		ColliderName = other.name;
		if (aircraft != null)
			aircraft.Atterraggio(other);
	}

	void OnCollisionEnter(Collision collision) { Touch(collision.collider); }
	void OnCollisionStay(Collision collision) { Touch(collision.collider); }
	// Delle zone (trigger) contano solo quelle di avvicinamento (over_...), che dicono la superficie
	void OnTriggerEnter(Collider other) { if (other.name.StartsWith("over_")) Touch(other); }
	void OnTriggerStay(Collider other) { if (other.name.StartsWith("over_")) Touch(other); }

	void OnCollisionExit(Collision collision) { Touched = false; }
	void OnTriggerExit(Collider other) { Touched = false; }
}
