using UnityEngine;

/// <summary>
/// A level's game interface (the Menu/Manager resource): the on-screen messages, the controls and the
/// main camera's masks.
/// </summary>
public class Manager : MonoBehaviour
{
	public static Manager instance;
	public GameObject GUIMessage;													// Oggetto con il componente GUIMessage
	public GameObject ControlsFull;													// Contiene tutti i controlli del giocatore
	public int MainCameraFullMask = -1;												// Maschera della camera nel replay (tutti i layer)
	[HideInInspector] public int MainCameraOriginalMask;

	void Awake()
	{
		instance = this;
	}
}
