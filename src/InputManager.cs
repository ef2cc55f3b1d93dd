using UnityEngine;

// The player's controls: power, flaps, airbrake, rudder, the device's tilt,
// gear, wings, vertical mode, pause and views. It lives in the level's GUI.
public class InputManager : MonoBehaviour {
	public static InputManager ActiveInputManager;

	[HideInInspector] public float Potenza;			// Manetta (0-1)
	[HideInInspector] public float Flaps;			// Flap richiesti (gradi)
	[HideInInspector] public float Airbrake;		// Aerofreno (0-1)
	[HideInInspector] public float Rudder;			// Timone (-1..1)
	[HideInInspector] public float Pitch;			// Beccheggio del dispositivo, gradi oltre la calibrazione
	[HideInInspector] public Vector3 PitchYaw;		// Beccheggio (x) e rollio (z) con la sensibilita'
	[HideInInspector] public float YawNoSens;		// Rollio del dispositivo senza sensibilita'
	[HideInInspector] public float OffsetPitch = -55;	// Inclinazione di riposo del dispositivo
	[HideInInspector] public eGearState StatoWings = eGearState.DOWN;	// DOWN: ali aperte
	[HideInInspector] public Vector2 PanAngle;		// Sguardo nel cockpit
	[HideInInspector] public float Zoom;
	public float WingsFoldedAngle = 90;				// Angolo delle ali chiuse
	public float WingsTime = 4;						// Durata di apertura/chiusura delle ali

	void Awake() {
		ActiveInputManager = this;
	}

	Aircraft ActiveAircraft {
		get { return Level.ActiveLevel != null ? Level.ActiveLevel.ActiveAircraft : null; }
	}

	// On the ground, in combat (an enemy target on the radar) or in flight
	public eStatoAereo StatoAereo {
		get {
			if (Network.isClient)
				return NetworkManager.ActiveNetworkManager.StatoAereo;
			switch (ActiveAircraft.Stato) {
			case eAereoState.INVOLO:
			case eAereoState.DECOLLO:
			case eAereoState.ESPLOSO:
			case eAereoState.COLLISIONETERRA:
			case eAereoState.REFUELING:
				TargetTag target = Level.ActiveLevel.RadarCurrentTarget;
				return target != null && target.IsEnemy ? eStatoAereo.COMBAT_ENTER : eStatoAereo.INVOLO;
			default:
				return eStatoAereo.ATERRA;
			}
		}
	}

	public eGearState StatoLandingGear {
		get { return ActiveAircraft.LandingGearState; }
	}

	void Update() {
		// The device's tilt: x roll, y and z pitch (face up gives -90);
		// driven by a remote, it comes from the network (NetworkManager)
		Vector3 acc = Input.acceleration;
		if (Screen.orientation != ScreenOrientation.LandscapeLeft)
			acc.x = -acc.x;
		if (!Master.RemoteControlled) {
			Pitch = Mathf.Clamp(Mathf.DeltaAngle(OffsetPitch, RawPitch(acc)), -90, 90);
			YawNoSens = -Mathf.Asin(Mathf.Clamp(acc.x, -1, 1)) * Mathf.Rad2Deg;
			float sens = 0.5f + Master.Sensitivity;
			PitchYaw = new Vector3(Mathf.Clamp(Pitch * sens, -90, 90), 0, Mathf.Clamp(YawNoSens * sens, -90, 90));
		}

		// The look (a drag, or from the remote) turns the cockpit camera
		if (Level.ActiveLevel != null && Level.ActiveLevel.CockpitCamera != null) {
			CameraCockpitTouch look = Level.ActiveLevel.CockpitCamera.GetComponent<CameraCockpitTouch>();
			if (look != null)
				look.SetPanAngle(PanAngle);
		}

		// Wings: they open and fold in WingsTime seconds
		if (ActiveAircraft != null && (StatoWings == eGearState.TOUP || StatoWings == eGearState.TODOWN)) {
			float target = StatoWings == eGearState.TOUP ? WingsFoldedAngle : 0;
			float angle = Mathf.MoveTowards(ActiveAircraft.WingsAngle, target, WingsFoldedAngle / WingsTime * Time.deltaTime);
			ActiveAircraft.SetWings(angle);
			if (angle == target)
				StatoWings = StatoWings == eGearState.TOUP ? eGearState.UP : eGearState.DOWN;
		}
	}

	static float RawPitch(Vector3 acc) {
		return Mathf.Atan2(acc.z, -acc.y) * Mathf.Rad2Deg;
	}

	// The device's current position becomes the rest position
	public void SetCalibration() {
		OffsetPitch = RawPitch(Input.acceleration);
		PlayerPrefs.SetFloat("OffsetPitch", OffsetPitch);
	}

	// The controls' initial state when the level starts
	public void InitializeInputGUI(int gear, float potenza) {
		Potenza = potenza;
		Airbrake = 0;
		Rudder = 0;
		StatoWings = eGearState.DOWN;
		if (ActiveAircraft != null) {
			ActiveAircraft.SetWings(0);
			if ((eGearState)gear == eGearState.DOWN)
				ActiveAircraft.GearDown();
			else if ((eGearState)gear == eGearState.UP)
				ActiveAircraft.GearUp();
		}
	}

	public void AnimLandingGearDown() {
		ActiveAircraft.SetLandingGearDown();
	}

	public void AnimLandingGearUp() {
		ActiveAircraft.SetLandingGearUp();
	}

	public void AnimWingsUp() {
		StatoWings = eGearState.TOUP;
	}

	public void AnimWingsDown() {
		StatoWings = eGearState.TODOWN;
	}

	public void SetVertical(bool vertical) {
		ActiveAircraft.Vertical = vertical;
	}

	// Catapult launch (the launch button)
	public void Launch() {
		if (Remote("Launch"))
			return;
		if (ActiveAircraft.Stato == eAereoState.LANCIOPRONTO && !Master.Paused) {
			ActiveAircraft.Lancio();
			ControlPanelManager.instance.LaunchButton.SetActive(false);
		}
	}

	public void SetPaused() {
		if (Remote("SetPaused"))
			return;
		Level.ActiveLevel.SetPaused();
	}

	public void SetResumed() {
		if (Remote("SetResumed"))
			return;
		Level.ActiveLevel.SetResumed();
	}

	public void SetViewChanged() {
		if (Remote("SetViewChanged"))
			return;
		Level.ActiveLevel.NextCameraView();
	}

	// Back to the external view
	public void SetViewBase() {
		if (Remote("SetViewBase"))
			return;
		if (Master.Paused || Master.GameState != eGameState.PLAYING)
			return;
		Level.ActiveLevel.CameraView = 0;
		Master.CameraView = 0;
		Level.ActiveLevel.SetView(0);
		Level.ActiveLevel.SetGUIEnabled(true);
	}

	// On the remote the command goes to the game on the screen
	bool Remote(string command) {
		if (!Network.isClient)
			return false;
		NetworkManager.ActiveNetworkManager.InputServer(command);
		return true;
	}

	public void SetView(int view) {
		Level.ActiveLevel.CameraView = view;
		Level.ActiveLevel.SetView(view);
	}

	// Brings the look and the zoom back to the centre
	public void ResetView(bool immediate) {
		if (immediate) {
			PanAngle = Vector2.zero;
			Zoom = 0;
		} else {
			PanAngle = Vector2.Lerp(PanAngle, Vector2.zero, Time.deltaTime * 5);
			Zoom = Mathf.Lerp(Zoom, 0, Time.deltaTime * 5);
		}
	}
}
