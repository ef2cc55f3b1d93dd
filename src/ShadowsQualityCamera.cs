using UnityEngine;

/// <summary>
/// Distanza delle ombre per la camera a cui è attaccato: prima di ogni ripresa la imposta nelle
/// impostazioni di qualità.
/// </summary>
public class ShadowsQualityCamera : MonoBehaviour
{
	public float value = 60;														// Distanza delle ombre

	protected virtual void OnPreCull()
	{
		QualitySettings.shadowDistance = value;
	}
}
