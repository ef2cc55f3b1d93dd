using UnityEngine;

// Carrier: the two catapults, the flight deck's height and the arresting wires
public class Carrier : MonoBehaviour {
	public GameObject[] Wires = new GameObject[0];	// Cavi d'arresto "cavo1".."cavoN", da poppa verso prua
	public Vector3 Hook = new Vector3(0, -2, -8);	// Gancio dell'aereo, in coordinate dell'aereo
	Vector3 lastHook;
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

	// An aircraft on the deck with its hook down catches the first wire that the hook passes
	void FixedUpdate() {
		Aircraft a = Level.ActiveLevel != null ? Level.ActiveLevel.ActiveAircraft : null;
		if (a == null || a.goCarrier != gameObject) {
			return;
		}
		Vector3 hook = a.transform.TransformPoint(Hook);
		if (a.HookEnabled && !a.Agganciato && a.Stato == eAereoState.INPONTE) {
			for (int i = 0; i < Wires.Length; i++) {
				if (Wires[i].transform.InverseTransformPoint(lastHook).z < 0 && Wires[i].transform.InverseTransformPoint(hook).z >= 0) {
					a.AgganciatoCavo(i + 1);
					break;
				}
			}
		}
		lastHook = hook;
	}

	System.Collections.IEnumerator StopSteam(ParticleEmitter steam) {
		yield return new WaitForSeconds(SteamTime);
		steam.emit = false;
	}
}
