using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Segni sullo schermo dei bersagli visibili: per ciascuno la posizione nella vista della camera attiva.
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

	// La camera da cui si guarda: quella di cockpit nelle viste 1 e 2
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
