using UnityEngine;

/// <summary>
/// A blob shadow under an object: it stays on the ground under the target and shrinks with altitude.
/// </summary>
public class CharacterShadow : MonoBehaviour
{
	public GameObject target;
	public float Size = 10;

	void LateUpdate()
	{
		if (target == null) {
			return;
		}
		RaycastHit hit;
		Vector3 p = target.transform.position;
		float ground = Physics.Raycast(new Ray(p, Vector3.down), out hit, 2000, 1 << 15) ? hit.point.y : 0;
		transform.position = new Vector3(p.x, ground + 0.1f, p.z);
		float s = Size / (1 + (p.y - ground) / 100);
		transform.localScale = new Vector3(s, 1, s);
	}
}
