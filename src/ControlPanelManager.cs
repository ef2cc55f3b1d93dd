using UnityEngine;

/// <summary>
/// Parti del pannello di controllo che il livello mostra o nasconde secondo la vista.
/// </summary>
public class ControlPanelManager : MonoBehaviour
{
	public static ControlPanelManager instance;
	public GameObject HUD;
	public GameObject HUDNumbers;
	public GameObject ILS;
	public GameObject Radar;
	public GameObject LaunchButton;

	void Awake()
	{
		instance = this;
	}
}
