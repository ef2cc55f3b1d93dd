using UnityEngine;

/// <summary>
/// Estensione di NGUI per la navigazione da tastiera: con il bottone selezionato, le frecce su e giù
/// passano la selezione ai bottoni vicini (le liste del menu li collegano mentre si costruiscono).
/// </summary>
public class UIButtonKeysE : MonoBehaviour
{
	public UIButtonKeysE selectOnUp;
	public UIButtonKeysE selectOnDown;

	static int movedFrame = -1;													// Un solo passaggio per pressione

	void Update()
	{
		if (UICamera.selectedObject != gameObject || movedFrame == Time.frameCount) {
			return;
		}
		UIButtonKeysE next = null;
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			next = selectOnUp;
		} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
			next = selectOnDown;
		}
		if (next != null && next.gameObject.activeInHierarchy) {
			UICamera.selectedObject = next.gameObject;
			movedFrame = Time.frameCount;
		}
	}
}
