using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Radar blips for the missiles in flight (objects tagged "Missile") within range.
/// </summary>
public class GUIRadarMissileMarks : MonoBehaviour
{
	public static GUIRadarMissileMarks instance;
	public float Range = 10000;
	[HideInInspector] public List<Vector2> Marks = new List<Vector2>();

	void Awake()
	{
		instance = this;
	}

	public void SearchTargets()
	{
		Marks.Clear();
		foreach (GameObject m in GameObject.FindGameObjectsWithTag("Missile")) {
			GUIRadarTargetMarks.AddMark(Marks, m.transform.position, Range);
		}
	}
}
