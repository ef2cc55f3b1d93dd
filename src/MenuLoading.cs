using UnityEngine;

/// <summary>
/// The loading screen (MenuMaster.Loading): once shown it loads the chosen box's scene.
/// </summary>
public class MenuLoading : MonoBehaviour
{
	void OnEnable()
	{
		MenuMaster.PlaySceneLevel(Master.SelectedPlayBox.sceneName);
	}
}
