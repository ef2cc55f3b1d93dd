using UnityEngine;

/// <summary>
/// Placeholder component with empty Start and Update; it holds no state and does nothing yet.
/// </summary>
public class ProItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
