using UnityEngine;

/// <summary>
/// A fixed camera of the replay: when active it takes the main camera to itself, shows its name
/// in the replay view and, at each step of the replay, points it at the aircraft.
/// </summary>
public class ReplayCamera : MonoBehaviour
{
	public string ReplayCameraName;
	public bool Important;															// Scelta per prima all'avvio del replay
	public bool AlwaysInclude;														// Inclusa anche se lontana dall'aereo
	public bool UseLowShadows;
	public float FieldOfView = 40;

	void OnEnable()
	{
		if (Level.ActiveLevel == null || Level.ActiveLevel.MainCamera == null) {
			return;
		}
		Level.ActiveLevel.MainCamera.transform.parent = transform;
		Level.ActiveLevel.MainCamera.transform.localPosition = Vector3.zero;
		Level.ActiveLevel.MainCamera.camera.fieldOfView = FieldOfView;
		MenuViewReplay view = MenuMaster.instance.ActiveMenuView as MenuViewReplay;
		if (view != null) {
			view.CameraTitle.text = ReplayCameraName;
		}
		AnimationStep();
	}

	public void AnimationStep()
	{
		transform.LookAt(Level.ActiveLevel.ActiveAircraft.transform.position);
	}
}
