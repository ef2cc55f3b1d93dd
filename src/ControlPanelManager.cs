using UnityEngine;

/// <summary>
/// Parts of the control panel that the level shows or hides by the view.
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
