using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Radar blips: the enemy targets within range, placed relative to the active aircraft.
/// </summary>
public class GUIRadarTargetMarks : MonoBehaviour
{
	public static GUIRadarTargetMarks instance;
	public float Range = 10000;
	[HideInInspector] public List<Vector2> Marks = new List<Vector2>();

	void Awake()
	{
		instance = this;
	}

	public void SearchTargets()
	{
		Marks.Clear();
		foreach (TargetTag t in Level.ActiveLevel.TargetTags) {
			if (t != null && t.enabled && t.IsEnemy) {
				AddMark(Marks, t.transform.position, Range);
			}
		}
	}

	// Adds the blip, if within range, relative to the aircraft and in fractions of the range
	public static void AddMark(List<Vector2> marks, Vector3 position, float range)
	{
		Transform aircraft = Level.ActiveLevel.ActiveAircraft.transform;
		Vector3 d = aircraft.InverseTransformDirection(position - aircraft.position);
		if (new Vector2(d.x, d.z).magnitude < range) {
			marks.Add(new Vector2(d.x, d.z) / range);
		}
	}
}
