using UnityEngine;

/// <summary>
/// Marca un oggetto come bersaglio o waypoint: il radar e il mirino lo cercano per nome.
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
