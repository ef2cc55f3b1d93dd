using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Punti del radar: i bersagli nemici entro la portata, in posizione relativa all'aereo attivo.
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
		Transform aircraft = Level.ActiveLevel.ActiveAircraft.transform;
		foreach (TargetTag t in Level.ActiveLevel.TargetTags) {
			if (t != null && t.enabled && t.IsEnemy) {
				Vector3 d = aircraft.InverseTransformDirection(t.transform.position - aircraft.position);
				if (new Vector2(d.x, d.z).magnitude < Range) {
					Marks.Add(new Vector2(d.x, d.z) / Range);
				}
			}
		}
	}
}
