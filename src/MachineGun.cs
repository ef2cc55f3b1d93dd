using UnityEngine;

// The aircraft's machine gun: fires bursts along its axis while held
public class MachineGun : MonoBehaviour {
	public bool IsFiring;				// Sta sparando?
	public bool Mode;					// Modalita' mirino (vista di tiro)
	public float lastFireTime;			// Ultimo colpo sparato
	public float FireInterval = 0.1f;	// Intervallo tra i colpi
	public float Range = 1500;			// Gittata
	public float Damage = 10;			// Danno di un colpo

	public void FireStart() {
		if (IsFiring)
			return;
		IsFiring = true;
		if (audio != null) {
			audio.loop = true;
			audio.Play();
		}
	}

	public void FireEnd() {
		IsFiring = false;
		if (audio != null)
			audio.Stop();
	}

	void Update() {
		if (!IsFiring || Master.Paused || Time.time - lastFireTime < FireInterval)
			return;
		lastFireTime = Time.time;
		// A shot that finds a collider hits it: the object gets Hit with the damage
		RaycastHit hit;
		if (Physics.Raycast(new Ray(transform.position, transform.forward), out hit, Range))
			hit.collider.gameObject.SendMessage("Hit", Damage, SendMessageOptions.DontRequireReceiver);
	}
}
