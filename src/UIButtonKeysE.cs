using UnityEngine;

/// <summary>
/// An NGUI extension for keyboard navigation: with the button selected, the up and down arrows
/// pass the selection to the neighbouring buttons (the menu's lists link them as they are built).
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
