using UnityEngine;

/// <summary>
/// Interfaccia di gioco di un livello (risorsa Menu/Manager): i messaggi a video, i controlli e le
/// maschere della camera principale.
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
