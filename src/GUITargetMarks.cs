using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On-screen marks of the visible targets: for each, its position in the active camera's view.
/// </summary>
public class GUITargetMarks : MonoBehaviour
{
	public static GUITargetMarks instance;
	[HideInInspector] public List<TargetTag> Targets = new List<TargetTag>();
	[HideInInspector] public List<Vector3> Marks = new List<Vector3>();				// Posizioni nella vista (0-1)
	Camera viewCamera;

	void Awake()
	{
		instance = this;
	}

	// The camera looked through: the cockpit's in views 1 and 2
	public void InitCamera()
	{
		Level l = Level.ActiveLevel;
		viewCamera = l.CameraView == 1 || l.CameraView == 2 ? l.CockpitCamera.GetComponentInChildren<Camera>() : l.MainCamera.camera;
	}

	public void SearchTargets()
	{
		Targets.Clear();
		foreach (TargetTag t in Level.ActiveLevel.TargetTags) {
			if (t != null && t.enabled && (t.IsEnemy || t == Level.ActiveLevel.RadarCurrentWaypoint)) {
				Targets.Add(t);
			}
		}
	}

	void LateUpdate()
	{
		Marks.Clear();
		if (viewCamera == null) {
			return;
		}
		foreach (TargetTag t in Targets) {
			if (t != null) {
				Vector3 p = viewCamera.WorldToViewportPoint(t.transform.position);
				if (p.z > 0) {
					Marks.Add(p);
				}
			}
		}
	}
}
