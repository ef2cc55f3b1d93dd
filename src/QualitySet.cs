using UnityEngine;

/// <summary>
/// The detail level chosen in the settings ("DetailLevel"): 0 low, 1 medium, 2 full.
/// </summary>
public static class QualitySet
{
	public static int GlobalLevel;
	public static int Lights;
	public static int BlobShadowLevel;
	public static bool RealtimeShadows;

	public static void Init()
	{
		switch (PlayerPrefs.GetString("DetailLevel", "Details Low")) {
		case "Details Full":
			GlobalLevel = 2;
			break;
		case "Details Medium":
			GlobalLevel = 1;
			break;
		default:
			GlobalLevel = 0;
			break;
		}
		Lights = GlobalLevel;
		BlobShadowLevel = GlobalLevel;
		RealtimeShadows = GlobalLevel == 2;
		QualitySettings.SetQualityLevel(GlobalLevel);
	}
}
