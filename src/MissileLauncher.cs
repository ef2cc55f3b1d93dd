using System.Collections;
using UnityEngine;

// The aircraft's missiles: each flies to the target chosen on the radar and hits it
public class MissileLauncher : MonoBehaviour {
	public int InitialAmmo = 4;
	public float Speed = 400;		// Velocita' del missile
	public float Damage = 100;		// Danno all'impatto
	public float MaxTime = 15;		// Durata massima del volo
	int ammo = 4;

	// Setting the ammo also makes it the initial supply
	public int Ammo {
		get { return ammo; }
		set { ammo = InitialAmmo = value; }
	}

	public void Fire() {
		if (ammo <= 0 || Level.ActiveLevel.RadarCurrentTarget == null || !Level.ActiveLevel.RadarCurrentTarget.enabled)
			return;
		ammo--;
		if (audio != null)
			audio.Play();
		StartCoroutine(Fly(Level.ActiveLevel.RadarCurrentTarget.gameObject, transform.position));
	}

	IEnumerator Fly(GameObject target, Vector3 position) {
		float time = 0;
		while (target != null && time < MaxTime) {
			position = Vector3.MoveTowards(position, target.transform.position, Speed * Time.deltaTime);
			if ((position - target.transform.position).magnitude < 1) {
				target.SendMessage("Hit", Damage, SendMessageOptions.DontRequireReceiver);
				yield break;
			}
			time += Time.deltaTime;
			yield return null;
		}
	}
}
