using UnityEngine;

/// <summary>
/// External view: turns the camera group around the aircraft by the drag
/// (InputManager.PanAngle, in degrees) and the zoom.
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
