using UnityEngine;

// Flare dell'aereo: ogni lancio accende le esche per qualche secondo
public class FlareLauncher : MonoBehaviour {
	public int InitialAmmo = 10;
	public float BurnTime = 3;		// Durata delle esche
	public float BurnTimeLeft;		// Esche ancora accese per...
	int ammo = 10;

	// Assegnare le munizioni le rende anche la dotazione iniziale
	public int Ammo {
		get { return ammo; }
		set { ammo = InitialAmmo = value; }
	}

	public bool Burning { get { return BurnTimeLeft > 0; } }

	public void Fire() {
		if (ammo <= 0)
			return;
		ammo--;
		BurnTimeLeft = BurnTime;
		if (audio != null)
			audio.Play();
		if (particleEmitter != null)
			particleEmitter.emit = true;
	}

	void Update() {
		if (BurnTimeLeft > 0) {
			BurnTimeLeft -= Time.deltaTime;
			if (BurnTimeLeft <= 0 && particleEmitter != null)
				particleEmitter.emit = false;
		}
	}
}
