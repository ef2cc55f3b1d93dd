using UnityEngine;

/// <summary>
/// Marks an object as a target or waypoint: the radar and the sight look it up by name.
/// </summary>
public class TargetTag : MonoBehaviour
{
	public string Name;
	public float Distance = 3000;													// Distanza entro cui un nemico si può acquisire
	public bool IsEnemy;
	public bool IsAcquirable = true;
	public bool IsWaypoint;
	public bool HasIflols;															// Il padre ha un IFLOLS per l'atterraggio
}
