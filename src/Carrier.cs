using UnityEngine;

// Portaerei: le due catapulte e l'altezza del ponte di volo
public class Carrier : MonoBehaviour {
	public float CatapultAccel = 20;	// Accelerazione della catapulta
	public float DeckHeight = 20;		// Altezza locale del ponte, dove si posa l'aereo
	public GameObject Catapult;			// Catapulta dell'aereo del giocatore (suono e vapore)
	public GameObject Catapult2;		// Catapulta degli altri aerei
	public float SteamTime = 3.5f;		// Durata del vapore dopo il lancio

	public void Launch() {
		Fire(Catapult);
	}

	public void Launch2() {
		Fire(Catapult2);
	}

	void Fire(GameObject catapult) {
		if (catapult == null)
			return;
		if (catapult.audio != null)
			catapult.audio.Play();
		ParticleEmitter steam = catapult.GetComponentInChildren<ParticleEmitter>();
		if (steam != null) {
			steam.emit = true;
			StartCoroutine(StopSteam(steam));
		}
	}

	System.Collections.IEnumerator StopSteam(ParticleEmitter steam) {
		yield return new WaitForSeconds(SteamTime);
		steam.emit = false;
	}
}
