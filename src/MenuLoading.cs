using UnityEngine;

/// <summary>
/// Schermata di caricamento (MenuMaster.Loading): appena mostrata carica la scena del box scelto.
/// </summary>
public class MenuLoading : MonoBehaviour
{
	void OnEnable()
	{
		MenuMaster.PlaySceneLevel(Master.SelectedPlayBox.sceneName);
	}
}
