using UnityEngine;

// Mare: l'onda scorre sotto l'aereo; nel replay segue il moto registrato
public class CyvavanWater : MonoBehaviour {
	public float WaveSpeed = 0.02f;	// Scorrimento dell'onda per unita' di spostamento
	public Vector2 Offset;			// Spostamento corrente della trama dell'acqua

	public void ReplayUpdate(Vector3 velocity, float deltaTime) {
		Offset += new Vector2(velocity.x, velocity.z) * deltaTime * WaveSpeed;
		Offset = new Vector2(Offset.x % 1f, Offset.y % 1f);
	}
}
