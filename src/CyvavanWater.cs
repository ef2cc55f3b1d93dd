using UnityEngine;

// The sea: its surface scrolls under the aircraft; in the replay it follows the recorded motion
public class CyvavanWater : MonoBehaviour {
	public float WaveSpeed = 0.02f;	// Scorrimento dell'onda per unita' di spostamento

	public void ReplayUpdate(Vector3 velocity, float deltaTime) {
		renderer.material.mainTextureOffset += new Vector2(velocity.x, velocity.z) * deltaTime * WaveSpeed;
	}
}
