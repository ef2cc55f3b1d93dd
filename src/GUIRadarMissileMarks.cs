using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Punti del radar per i missili in volo (oggetti con tag "Missile") entro la portata.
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
