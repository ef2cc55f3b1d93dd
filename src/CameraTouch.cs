using UnityEngine;

/// <summary>
/// Vista esterna: ruota il gruppo delle camere attorno all'aereo secondo il trascinamento
/// (InputManager.PanAngle, in gradi) e lo zoom.
/// </summary>
public class CameraTouch : MonoBehaviour
{
	void LateUpdate()
	{
		if (InputManager.ActiveInputManager == null || Level.ActiveLevel.CameraView != 0) {
			return;
		}
		Level.ActiveLevel.MainCamera.transform.localEulerAngles = new Vector3(InputManager.ActiveInputManager.PanAngle.y, InputManager.ActiveInputManager.PanAngle.x, 0);
	}
}
