using UnityEngine;

/// <summary>
/// Camera fissa del replay: quando è attiva porta a sé la camera principale, ne mostra il nome
/// nella vista del replay e, ad ogni passo del replay, la punta sull'aereo.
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
