using UnityEngine;

/// <summary>
/// The shadow distance for the camera it is attached to: before each render it sets it in the
/// quality settings.
/// </summary>
public class ShadowsQualityCamera : MonoBehaviour
{
	public float value = 60;														// Distanza delle ombre

	protected virtual void OnPreCull()
	{
		QualitySettings.shadowDistance = value;
	}
}
