using UnityEngine;

// The aircraft's wheel: knows whether it touches a surface, and which, and tells the aircraft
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
	// Of the zones (triggers) only the approach ones (over_...) count, which tell the surface
	void OnTriggerEnter(Collider other) { if (other.name.StartsWith("over_")) Touch(other); }
	void OnTriggerStay(Collider other) { if (other.name.StartsWith("over_")) Touch(other); }

	void OnCollisionExit(Collision collision) { Touched = false; }
	void OnTriggerExit(Collider other) { Touched = false; }
}
