using UnityEngine;

// The aircraft's flares: each launch lights the decoys for a few seconds
public class FlareLauncher : MonoBehaviour {
	public int InitialAmmo = 10;
	public float BurnTime = 3;		// Durata delle esche
	public float BurnTimeLeft;		// Esche ancora accese per...
	int ammo = 10;

	// Setting the ammo also makes it the initial supply
	public int Ammo {
		get { return ammo; }
		set { ammo = InitialAmmo = value; }
	}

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
