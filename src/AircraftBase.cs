using System.Collections.Generic;
using UnityEngine;

// The aircraft's base: flight state, power and fuel, flaps, gear, airbrake, wings, vertical
// mode, engines, health, collisions and catapult. The flight model is in Aircraft.
public class AircraftBase : ReplayObject {
	// State
	[HideInInspector] public eAereoState Stato = eAereoState.INVOLO;
	[HideInInspector] public eGearState LandingGearState = eGearState.UP;
	[HideInInspector] public float Velocita;						// Velocita' lungo il muso
	[HideInInspector] public Vector3 Velocity;						// Velocita' dal moto del transform
	[HideInInspector] public Vector3 Accel;
	[HideInInspector] public Vector3 lastPosition;
	[HideInInspector] public float Altitude;
	[HideInInspector] public float altitudeTimeLeft;
	[HideInInspector] public float AsseH;							// Comando di rollio (-1..1)
	[HideInInspector] public float AsseV;							// Comando di beccheggio (-1..1)
	[HideInInspector] public float Accelerazione;
	[HideInInspector] public float Portanza;
	[HideInInspector] public float Resistenza;
	[HideInInspector] public float Potenza;							// Potenza erogata (0-1)
	[HideInInspector] public float Flaps;							// Angolo dei flap
	[HideInInspector] public float AirBrake;						// Aerofreno (0-1)
	[HideInInspector] public float WingsAngle;						// Angolo di chiusura delle ali
	[HideInInspector] public bool Vertical;							// Modalita' volo verticale
	[HideInInspector] public bool Stallo;
	[HideInInspector] public float stalloTime;
	[HideInInspector] public bool Agganciato;						// Agganciato al cavo d'arresto
	[HideInInspector] public int WireNumber;
	[HideInInspector] public bool AutoPilot;
	[HideInInspector] public bool HookEnabled;
	[HideInInspector] public bool RefuelEnabled;
	[HideInInspector] public string AtterratoIn = string.Empty;		// Dove e' atterrato
	[HideInInspector] public Collider AircraftOver;					// Zona di avvicinamento sorvolata (over_...)
	[HideInInspector] public float timeGearLeft;
	[HideInInspector] public float timeStopLeft;
	[HideInInspector] public int wheelTouches;
	[HideInInspector] public float wheelTouchesTimeLeft;
	[HideInInspector] public string PendingReplayEvents = string.Empty;
	[HideInInspector] public bool audioGearPlaying, audioExplosionPlaying, audioCrashPlaying;
	[HideInInspector] public float Health;
	[HideInInspector] public float FuelLeft;

	// The aircraft's characteristics
	public float FuelCapacity = 100;					// Carburante a pieno
	public float FuelBurnFactor = 0.2f;					// Consumo al secondo a piena potenza
	public float MaxPower = 45000;						// Spinta massima
	public float InitialMaxSpeed = 200;					// Velocita' massima per la partenza casuale
	public float StallSpeed = 60;
	public float StableFlight = 100;					// Velocita' da cui il volo e' pienamente stabile
	public float MaxLandingSpeed = 90;
	public float MaxCarrierLandingSpeed = 80;
	public float MaxWaterLandingSpeed = 50;
	public float MaxTaxiSpeed = 30;
	public float MaxVerticalLandingSpeed = 6;
	public float CoefficienteAerodinamica = 5;
	public float CoefficienteAirbrake = 10;
	public float FlapsLift = 0.05f;						// Portanza per grado di flap
	public float AltTang = 3000;						// Quota di massima spinta
	public float AltitudeUpdateInterval = 0.2f;
	public float SpeedFactorH = 1;
	public float SpeedFactorV = 1;
	public float TakeOffTorque = 2;
	public float RudderSpeed = 20;						// Gradi al secondo di imbardata a timone pieno
	public float GearTime = 5;							// Durata di apertura/chiusura del carrello
	public float BurnsLenght = 1;
	public float CameraDistance = 30;
	public float CameraHeight = 8;
	int initialHealth = 100;

	// The aircraft's parts
	public GameObject goModel, goModelDestroyed, goExplosion, goSplash, goSmokeLaunch, goBurnDx, goBurnSx;
	public GameObject goGroundCollision, goGroundCollisionOn;
	public GameObject goWheelFront, goWheelLeft, goWheelRight, goWheelMeshFront;
	public GameObject goAudioTurbina, goAudioAlarm, goAudioAlarm2, goAudioCrash, goAudioExplosion, goAudioGear, goAudioSkid;
	public GameObject[] goEngines = new GameObject[0];
	public EngineManager[] goEngineManager = new EngineManager[0];
	public MachineGun MachineGun;
	public MissileLauncher AircraftMissiles;
	public FlareLauncher AircraftFlares;
	[HideInInspector] public List<GameObject> goRefuels = new List<GameObject>();
	[HideInInspector] public GameObject goCarrier;			// Portaerei attiva
	[HideInInspector] public GameObject goCarrierShip;		// Scafo della portaerei (il ponte e' suo figlio)
	[HideInInspector] public WheelCollider wheelFront, wheelLeft, wheelRight;

	// Initial health: setting it also resets the health
	public int InitialHealth {
		get { return initialHealth; }
		set { initialHealth = value; Health = value; }
	}

	// Destroyed: it no longer answers the controls
	public bool ControlsDisabled {
		get { return Stato == eAereoState.ESPLOSO || Stato == eAereoState.COLLISIONETERRA; }
	}

	// Lift added by the flaps
	public float CoefficientePortanzaFlap {
		get { return Flaps * FlapsLift; }
	}

	protected virtual void Awake() {
		Health = initialHealth;
		FuelLeft = FuelCapacity;
		wheelFront = goWheelFront.GetComponent<WheelCollider>();
		wheelLeft = goWheelLeft.GetComponent<WheelCollider>();
		wheelRight = goWheelRight.GetComponent<WheelCollider>();
	}

	protected override void Start() {
		base.Start();
		if (LandingGearState == eGearState.DOWN)
			GearDown();
		else if (LandingGearState == eGearState.UP)
			GearUp();
		if (goAudioTurbina.audio != null) {
			goAudioTurbina.audio.loop = true;
			goAudioTurbina.audio.Play();
		}
	}

	void LateUpdate() {
		// The flaps follow the control, except in the replay, which takes them from the frames
		if (!Master.Replay && InputManager.ActiveInputManager != null)
			SetFlaps(InputManager.ActiveInputManager.Flaps);
	}

	public void SetActiveCarrier(GameObject carrier) {
		goCarrier = carrier;
		Transform ship = carrier.transform.Find("Ship");
		goCarrierShip = ship != null ? ship.gameObject : carrier;
	}

	// The power asked for comes only from running engines, and only while there is fuel
	public void SetPotenza(float potenza) {
		float engines = 1;
		if (goEngineManager.Length > 0) {
			engines = 0;
			foreach (EngineManager e in goEngineManager)
				engines += e.Power / goEngineManager.Length;
		}
		Potenza = FuelLeft > 0 ? Mathf.Clamp01(potenza) * engines : 0;
		if (goAudioTurbina.audio != null)
			goAudioTurbina.audio.pitch = 0.5f + Potenza;
	}

	public void SetFlaps(float flaps) {
		Flaps = flaps;
	}

	public void SetAirbrake() {
		if (!Master.Replay && InputManager.ActiveInputManager != null)
			AirBrake = InputManager.ActiveInputManager.Airbrake;
	}

	public void SetWings(float angle) {
		WingsAngle = angle;
	}

	// The rudder yaws the aircraft in flight
	public void SetTail() {
		if (Master.Replay || Stato != eAereoState.INVOLO || InputManager.ActiveInputManager == null)
			return;
		transform.Rotate(new Vector3(0, InputManager.ActiveInputManager.Rudder * RudderSpeed * Time.deltaTime, 0), Space.World);
	}

	// The gear goes down or up in GearTime seconds; Aircraft calls GearDown/GearUp when the time is up
	public void SetLandingGearDown() {
		if (LandingGearState == eGearState.DOWN || LandingGearState == eGearState.TODOWN)
			return;
		LandingGearState = eGearState.TODOWN;
		timeGearLeft = GearTime;
		ShowLandingGears();
		if (goAudioGear.audio != null)
			goAudioGear.audio.Play();
	}

	public void SetLandingGearUp() {
		if (LandingGearState == eGearState.UP || LandingGearState == eGearState.TOUP)
			return;
		LandingGearState = eGearState.TOUP;
		timeGearLeft = GearTime;
		if (goAudioGear.audio != null)
			goAudioGear.audio.Play();
	}

	public void GearDown() {
		LandingGearState = eGearState.DOWN;
		timeGearLeft = 0;
		ShowLandingGears();
	}

	public void GearUp() {
		LandingGearState = eGearState.UP;
		timeGearLeft = 0;
		HideLandingGears();
	}

	public void HideLandingGears() {
		MeshHelper.HideMesh(goWheelFront);
		MeshHelper.HideMesh(goWheelLeft);
		MeshHelper.HideMesh(goWheelRight);
	}

	void ShowLandingGears() {
		MeshHelper.ShowMesh(goWheelFront);
		MeshHelper.ShowMesh(goWheelLeft);
		MeshHelper.ShowMesh(goWheelRight);
	}

	// Hit: it loses health, and explodes at zero
	void Hit(float damage) {
		if (ControlsDisabled)
			return;
		Health = Mathf.Max(0, Health - damage);
		if (Health <= 0)
			Collisione("Hit");
	}

	// The approach zones (over_ponte, over_runway...) decide the landing surface
	void OnTriggerEnter(Collider other) {
		if (other.name.StartsWith("over_"))
			AircraftOver = other;
	}

	void OnTriggerExit(Collider other) {
		if (other == AircraftOver)
			AircraftOver = null;
	}

	// Crash: the aircraft explodes
	public void Collisione(string colliderName) {
		if (Stato == eAereoState.ESPLOSO)
			return;
		Debug.Log("Collisione " + colliderName);
		Stato = eAereoState.ESPLOSO;
		Health = 0;
		Stallo = false;
		PendingReplayEvents += "explosion;";
		goModel.SetActive(false);
		goModelDestroyed.SetActive(true);
		foreach (GameObject go in goEngines)
			go.SetActive(false);
		if (goBurnDx != null) goBurnDx.SetActive(false);
		if (goBurnSx != null) goBurnSx.SetActive(false);
		foreach (ParticleEmitter pe in goExplosion.GetComponentsInChildren<ParticleEmitter>())
			pe.emit = true;
		goWheelFront.collider.enabled = false;
		goWheelLeft.collider.enabled = false;
		goWheelRight.collider.enabled = false;
		StopSounds();
		goAudioExplosion.audio.Play();
		if (Level.ActiveLevel != null && !Master.Replay)
			Level.ActiveLevel.Shadow.SetActive(false);
		Wreck();
	}

	// Ground impact at low speed: the aircraft is damaged and stops
	public void CollisioneTerra(string colliderName) {
		if (Stato == eAereoState.ESPLOSO || Stato == eAereoState.COLLISIONETERRA)
			return;
		Debug.Log("CollisioneTerra " + colliderName);
		Stato = eAereoState.COLLISIONETERRA;
		Health = 0;
		Stallo = false;
		PendingReplayEvents += "crash;";
		MeshHelper.ShowMesh(goGroundCollisionOn);
		MeshHelper.HideMesh(goGroundCollision);
		StopSounds();
		goAudioCrash.audio.Play();
		Wreck();
	}

	// The wreck falls freely
	void Wreck() {
		if (MachineGun != null && MachineGun.IsFiring)
			MachineGun.FireEnd();
		AutoPilot = false;
		transform.parent = null;
		if (!Master.Replay) {
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
		}
	}

	void StopSounds() {
		goAudioTurbina.audio.Stop();
		goAudioAlarm.audio.Stop();
		goAudioSkid.audio.Stop();
	}

	// End of the game: the aircraft falls silent and stops firing
	public void End() {
		if (MachineGun != null && MachineGun.IsFiring)
			MachineGun.FireEnd();
		AutoPilot = false;
		Stallo = false;
		goAudioAlarm.audio.Stop();
		goAudioSkid.audio.Stop();
		if (Stato != eAereoState.ESPLOSO && Stato != eAereoState.COLLISIONETERRA)
			goAudioTurbina.audio.Stop();
	}
}
