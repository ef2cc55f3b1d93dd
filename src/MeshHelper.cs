using UnityEngine;

// Shows or hides all the meshes of an object and its children
public static class MeshHelper {
	public static void HideMesh(GameObject go) {
		SetMesh(go, false);
	}

	public static void ShowMesh(GameObject go) {
		SetMesh(go, true);
	}

	static void SetMesh(GameObject go, bool visible) {
		if (go == null)
			return;
		foreach (Renderer r in go.GetComponentsInChildren<Renderer>(true))
			r.enabled = visible;
	}
}
