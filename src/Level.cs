using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Descrive tutte le caratteristiche comuni ad un qualsiasi livello del gioco.
/// Implementa il ciclo dello stato del gioco e gestisce le transizioni tra stati: WIN, GAME_OVER, PLAYING.
/// Implementa la gestione dei target, degli (eventuali) waypoints e degli ILS.
/// Infine i metodi per la gestione del replay sono definiti virtuali per permetterne la gestione dove necessario.
/// </summary>

public class Level : MonoBehaviour {

	[HideInInspector] public List<LevelStep> Steps = new List<LevelStep>();					// Qui vengono registrate le varie fasi del livello
	[HideInInspector] public int CurrentStepIndex;											// Indice dello step in esecuzione
	[HideInInspector] public LevelStep CurrentStep;											// Step in esecuzione
	[HideInInspector] public List<TargetTag> TargetTags = new List<TargetTag>();			// Lista degli obiettivi
	
	[HideInInspector]public GameObject Ocean;												// Oggetto mare
	[HideInInspector]public float Score;													// Punteggio ottenuto nel corso della missione
	[HideInInspector]public bool Started = false;											// Livello iniziato?
	[HideInInspector]public int ILSState;													// Stato missile ILS
	[HideInInspector]public static Level ActiveLevel;										// In questa variabile viene memorizzato il riferimento all'istanza del livello in corso. Servirà poi ad accedere ai suoi membri da tutti i componenti del gioco.

	protected int currentView;																// La camera che sta venendo utilizzata in gioco (puo essere riavvolta nel replay)
	protected float windDirection;															// Direzione del vento del weather set attivo
	protected Rect viewRect;																// Area della viewport in cui cercare i target
	protected float levelTime;																// Tempo di gioco trascorso
	
	[HideInInspector]public GameObject Gui;													// Oggetto GUI
	[HideInInspector]public bool MapMode;													// Mappa attiva?
	[HideInInspector]public TargetTag RadarCurrentWaypoint;									// Waypoint selezionato sul radar
	[HideInInspector]public TargetTag RadarCurrentTarget;									// Target selezionato sul radar (in mira dell'utente)
	[HideInInspector]public Aircraft ActiveAircraft;										// Riferimento all'aircraft attivo
	[HideInInspector]public bool Recording;													// Aggiorna l'attivita di gioco dell'aereo (per serializzazione)
	[HideInInspector]public GameObject ActiveCarrier;										// La portaerei attiva
	[HideInInspector]public GameObject CameraGroup;											// Gruppo delle camere
	[HideInInspector]public GameObject MainCamera;											// Camera principale
	[HideInInspector]public GameObject AircraftCamera;										// Camera principale
	[HideInInspector]public GameObject CockpitCamera;										// Camera in cockpit
	[HideInInspector]public GameObject InnerCockpitCamera;									// Camera in cockpit
	[HideInInspector]public GameObject Controls;											// Conterrailcontrolli per il giocatore
	[HideInInspector]public GUIMessage GUIMessage;											// Riferimento al componente di messaggi a video
	[HideInInspector]public GameObject Cockpit;												// Renderizzo dell'aereo in 3D vista di coda
	[HideInInspector]public Iflols ActiveIflols;											// Componente grafico che permette di atterrare (ILS)
	[HideInInspector]public GameObject Shadow;												// Shadow dell'areo
	[HideInInspector]public GameObject AircraftLights;										// Luci esterne aereo
	[HideInInspector]public float SettingsWind;												// Settaggio del vento nel gioco
	[HideInInspector]public float SettingsWindDirection;									// direzione del vento nel gioco
	[HideInInspector]public float SettingsClouds;											// Percentuale di Nuvole nel cielo
	[HideInInspector]public float SettingsCloudsHeight;										// Altezza media delle nuvole
	[HideInInspector]public float SettingsFog;												// Nebbia
	[HideInInspector]public bool SettingsRain;												// Pioggia
	[HideInInspector]public bool SettingsSnow;												// Neve
	[HideInInspector]public bool SettingsStorm;												// Tempesta
	[HideInInspector]public AircraftItem AircraftItem;										// Riferimento all'aereo
	[HideInInspector]public int CameraView;													// Riferimento alla camera su cui memorizzare zoom e posizionamento iniziali
	
	[HideInInspector]public float LevelTime;												// Timer del livello
	[HideInInspector]public int BestSavedTime;												// Record registrato nelle preferenze di gioco
	[HideInInspector]public bool NewRecord;													// Nuovo record appena battuto?
	[HideInInspector]public float SpeedMax;													// Velocità massima raggiunta
	[HideInInspector]public float SpeedAvg;													// Velocità media
	[HideInInspector]public float AltitudeAvg;												// Altitudine media
	[HideInInspector]public float LandingSpeed;												// Velocità di atterraggio
	[HideInInspector]public float LandingVerticalSpeed;										// Velocità verticale di atterraggio
	[HideInInspector]public bool IsShacking;												// E' attivo lo shake?
	[HideInInspector]public string BriefingText = string.Empty;
	[HideInInspector]public string EndMessage = string.Empty;
	[HideInInspector]public List<string> AchievementsUnlocked = new List<string>();			// Lista degli achievements ottenuti durante questo gioco.

	public bool RandomStart = true;															// Posizione di partenza dell'aereo è generata in modo casuale?
	public bool RandomStartCarrier = true;													// Posizione di partenza della portaerei è generata in modo casuale?
	public float StartX;																	// Posizione di partenza se non si utilizza la RandoStart
	public float StartY;																	// Posizione di partenza se non si utilizza la RandoStart
	public float StartZ;																	// Posizione di partenza se non si utilizza la RandoStart
	public float StartRotationY;															// Rotazione di partenza
	public float StartSpeed;																// Velocità di partenza
	public float StartPotenza;																// Potenza motore di partenza
	public eGearState StartCarrello;														// Carrello aereo di partenza
	public bool IsTutorial;																	// E' una missione didattica?
	public bool UseTimeSettings;															// Playbox per missioni di tempo?
	public int CarrierStartFromPoint;														// Da quale waypoint della portaerei parte?
	public float LevelAvailableTime;														// Tempo a disposizione del giocatore sulla missione
	[HideInInspector]public string DestroyedBy = string.Empty;								// Arma (missile o bomba) che ha distrutto l'aereo
	[HideInInspector]public float MapZoom = 0.05f;											// Percentuale di zoom della mappa (0-0,95)
	[HideInInspector]public int IflolsState = -1;											// Stato dell'ifols

	[HideInInspector]public List<GameObject> ReplayObjectList = new List<GameObject>();		// Nella funzione di replay, contiene il raggruppamento di aereo glifici nemici e alleati
	[HideInInspector]public List<AircraftCamera> AdditionalCameras = new List<AircraftCamera>();	// Altre camere che sono state definite nell'aereo dell'utente

	/// <summary>
	/// These names are used as resource paths under WeatherSets/.
	/// </summary>
	protected string[] WeatherSets = new string[] { "DAY", "DAWN", "OVERCAST", "NIGHT" };	// Tipologie di weather set utilizzate dal gioco
	
	/// <summary>
	/// In seconds. It is shared by the win and game-over countdowns in FixedUpdate and is never
	/// reset there.
	/// </summary>
	protected float endtimeLeft = 2;														// Tempo per tre cambiare vista e visualizzare il messaggio di gameover
	
	// Dizionario di tutti i controlli in gioco
	public Dictionary<string, SingleControlManager> SingleControls = new Dictionary<string, SingleControlManager>();
	
	// Parametri dello shake delle camere
	const float HIT_WOBBLE_DISTANCE = 4;
	const int HIT_WOBBLE_NUMBER = 4;
	
	float wobbleNumber = HIT_WOBBLE_NUMBER;
	float wobbleDistance = HIT_WOBBLE_DISTANCE;
	Vector3 originalInnerCockpit = Vector3.zero;
	Vector3 originalCockpit = Vector3.zero;
	Vector3 originalMain = Vector3.zero;
	private float hitTime = 0;
	
	//Applica lo stato di pausa in base allo stato dell'applicazione
	private void OnApplicationPause(bool pause) {
		if (Master.Replay) {
			// In replay, the game freezes only when running at normal speed, so other replay
			// speeds are left as they are.
			if (Time.timeScale == 1) {
				Time.timeScale = 0;	
			}
		} else {
			if (!Master.Paused) {
				InputManager.ActiveInputManager.SetPaused();
			}
		}
	}
	
	//Aggiunge il punteggio
	public virtual void AddScore(int Score) {
		this.Score += Score;
		SingleControls["Score"].GetComponent<GUI_Score_Label>().AddedScore(Score);
	}
	
	//Cambia la Camera
	public void NextCameraView() {
		if (Master.GameState == eGameState.PLAYING && !Master.Replay && !Master.Paused) {
			// This cycles through 0, 1 and 2 only. Views of 3 and above, used for additional
			// cameras, are not reached from here.
			if (CameraView < 2) {
				CameraView++;
			} else {
				CameraView = 0;
			}
			Master.CameraView = CameraView;
			
			SetView(CameraView);
			SetGUIEnabled(true);
		}
	}
	
	//Applica il pausa
	public virtual void SetPaused() {
		// A pause request after the aircraft has exploded does not pause. It drops the end
		// countdown below zero, so the next FixedUpdate goes straight to GameOver.
		if (ActiveAircraft.Stato == eAereoState.ESPLOSO) {
			endtimeLeft = -1;
		} else {
			Master.Paused = true;
			Time.timeScale = 0;
			if (Started) {
				if (Gui.GetComponentInChildren<AudioRadio>().BackgroundRadio.isPlaying) {
					Gui.GetComponentInChildren<AudioRadio>().BackgroundRadio.Pause();
				}
				if (Gui.GetComponentInChildren<AudioRadio>().audio.isPlaying) {
					Gui.GetComponentInChildren<AudioRadio>().audio.Stop();
				}
				MenuMaster.instance.LoadViewImmediate("Pause");
			}
			
			if (GameObject.Find("iAD") != null && Master.Ads) {
				GameObject.Find("iAD").GetComponent<iAD>().LoadBanner();		
			}
			
			// Resets current step display flag in pause mode
			if (CurrentStep != null && Master.GameState == eGameState.PLAYING) {
				CurrentStep.Displayed = false;	
			}
		}
	}
	
	//Rimuove lo stato di pausa
	public virtual void SetResumed() {
		// Resuming before the mission has started starts it instead of just unpausing.
		if (!Started) {
			ActiveLevel.StartMission();
		} else {
			if (!Gui.GetComponentInChildren<AudioRadio>().BackgroundRadio.isPlaying && Master.AudioRadioEnabled) {
				Gui.GetComponentInChildren<AudioRadio>().BackgroundRadio.PlayDelayed(2f);
			}
		}
		
		if (GameObject.Find("iAD") != null) {
			GameObject.Find("iAD").GetComponent<iAD>().HideBanner();	
		}
		Master.Paused = false;
		Time.timeScale = 1;
		MenuMaster.instance.LoadView("InGame");
		
		// Displays current step briefing
		if (CurrentStep != null) {
			CurrentStep.DisplayStartMessage();
		}
	}
	
	
	//Ritorna il nome dell'aereo, classe generica quindi usata per ricorsione nella versione figlia
	public virtual string AircraftModel {
		get {
			return Master.Aircraft;
		}
	}
	
	//Carica il livello successivo o torna al menu
	public virtual void LoadNextLevel() {
		// How nextID is read: an id containing "scene" switches scenario, "nexttab" advances the
		// campaign tab, and any other id selects that PlayBox. An empty or unknown id returns to
		// the campaign menu.
		if (Master.SelectedPlayBox.nextID.Contains("scene")) {
			ScenarioItem si = Master.Scenarios.FirstOrDefault(a => a.Scene == Master.SelectedPlayBox.nextID);
			Master.Scenario = si.ID;
			PlayerPrefs.SetString("Scenario", Master.Scenario);
			PlayerPrefs.SetInt(Master.Scenario + "_tabSelected", 0);
			Master.ActiveMenu = "Campaign";
			Master.SelectedPlayBox = null;
			MenuMaster.PlaySceneLevel("menu");
		} else if (Master.SelectedPlayBox.nextID == "nexttab") {
			PlayerPrefs.SetInt(Master.Scenario + "_tabSelected", PlayerPrefs.GetInt(Master.Scenario + "_tabSelected", 0) + 1);
			Master.ActiveMenu = "Campaign";
			Master.SelectedPlayBox = null;
			MenuMaster.PlaySceneLevel("menu");
		} else {
			if (!string.IsNullOrEmpty(Master.SelectedPlayBox.nextID)) {
				PlayBox nextbox = PlayBox.PlayBoxes.FirstOrDefault(a => a.ID == Master.SelectedPlayBox.nextID);
				if (nextbox != null) {
					Master.SelectedPlayBox = nextbox;
					// This only selects the next PlayBox and shows the loading view. No scene is
					// loaded here.
					MenuMaster.instance.Loading.SetActive(true);
				} else {
					Master.ActiveMenu = "Campaign";
					Master.SelectedPlayBox = null;
					MenuMaster.PlaySceneLevel("menu");
				}	
			} else {
				Master.ActiveMenu = "Campaign";
				Master.SelectedPlayBox = null;
				MenuMaster.PlaySceneLevel("menu");
			}
		}
	}
	
	//Carica il weatherset
	protected virtual void LoadWeatherSet(string WeatherSetMode) {
		string wr = "WeatherSets/DAY";
		
		if (WeatherSetMode == "random") {
			// The int overload of Random.Range excludes the maximum, so the index is 0 to 3.
			wr = string.Format("WeatherSets/{0}", WeatherSets[UnityEngine.Random.Range(0, WeatherSets.Length)]);
		} else {
			// The stored value is scaled by 20. The default 0.2 gives a wind of 4.
			SettingsWind = PlayerPrefs.GetFloat("weatherwind", 0.2f) * 20;
			// The wind direction is random on every load, even with manual weather.
			SettingsWindDirection = UnityEngine.Random.Range(0f, 360f);
			SettingsClouds = PlayerPrefs.GetFloat("weatherclouds", 0.3f);
			SettingsFog = PlayerPrefs.GetFloat("weatherfog", 0.1f);
			
			// Cloud cover of 0.8 or more brings storm and rain with low clouds. From 0.7 to 0.8 it
			// brings rain only. Below 0.7 the weather is clear with high clouds.
			if (SettingsClouds >= 0.8f) {
				SettingsCloudsHeight = 0.1f;
				SettingsStorm = true;
				SettingsRain = true;
			} else if (SettingsClouds >= 0.7f && SettingsClouds < 0.8f) {
				SettingsCloudsHeight = 0.4f;
				SettingsStorm = false;
				SettingsRain = true;
			} else {
				SettingsCloudsHeight = 0.7f;	
				SettingsStorm = false;
				SettingsRain = false;
			}
			
			if (PlayerPrefs.GetString("weathertime", "day") == "dawn") {
				wr = "WeatherSets/DAWN";
			} else if (PlayerPrefs.GetString("weathertime", "day") == "night") {
				wr = "WeatherSets/NIGHT";
			} else {
				wr = "WeatherSets/DAY";
			}
			
			// Heavy cloud replaces day or dawn with the overcast set, while night stays night.
			if (SettingsClouds >= 0.7f) {
				if (wr == "WeatherSets/DAY" || wr == "WeatherSets/DAWN") {
					wr = "WeatherSets/OVERCAST";
				}
			}
		}
		
		UnityEngine.Object.Instantiate((GameObject)Resources.Load(wr));
	}

	
	protected virtual void LoadWeatherSet()	{
		LoadWeatherSet(Master.WeatherEngine);
	}
	
	// Awake
	// Inizializza variabili e oggetti di gioco
	protected virtual void Awake() {
		// Awake needs Master.SelectedPlayBox to be set before the scene loads.
		gameObject.name = Master.SelectedPlayBox.levelName;
		Master.GameState = eGameState.INTRO;
		
		ActiveLevel = this;
		
		if (GameObject.Find("Manager") == null) {
			UnityEngine.Object.Instantiate((GameObject)Resources.Load("Menu/Manager"));
		}
		
		LoadWeatherSet();
		if (GameObject.Find("iAD") != null) {
			GameObject.Find("iAD").GetComponent<iAD>().HideBanner();
		}
	
		Gui = GameObject.Find("GUI");
		MainCamera = GameObject.Find("CameraGroup/MainCamera");
		AircraftCamera = GameObject.Find("CameraGroup/MainCamera/AircraftCamera");
		// The original culling mask is saved before any view change can alter it.
		Manager.instance.MainCameraOriginalMask = MainCamera.camera.cullingMask;
		
		AircraftItem = Master.Aircrafts.FirstOrDefault(a => a.ID == AircraftModel);
		ActiveCarrier = (GameObject)UnityEngine.Object.Instantiate((GameObject)Resources.Load(string.Format("Carriers/{0}", AircraftItem.CarrierType)));
		ActiveCarrier.name = "Carrier";
		ActiveCarrier.GetComponent<TrajectoryControllerSimple>().Trajectory = GameObject.Find("TrajectoryCarrier").transform;
		ActiveCarrier.GetComponent<TrajectoryControllerSimple>().StartFromPoint = CarrierStartFromPoint;
		ActiveCarrier.GetComponent<TrajectoryControllerSimple>().RandomStart = RandomStartCarrier;
		// At low quality, the aircraft parked on the carrier are hidden.
		if (QualitySet.GlobalLevel <= 1) {
			Transform tc = Master.FindGO(ActiveCarrier.transform, "Aircrafts");
			if (tc != null) {
				tc.gameObject.SetActive(false);
			}
		}
		foreach (GameObject lgo in GameObject.FindGameObjectsWithTag("BoatTrail")) {
			lgo.GetComponent<ParticleRenderer>().material = WeatherSet.ActiveWeatherSet.BoatTrailMaterial;
		}
		
		GameObject newAircraft = (GameObject)UnityEngine.Object.Instantiate((GameObject)Resources.Load(string.Format("Aircrafts/{0}/Aircraft", AircraftModel)));
		ActiveAircraft = newAircraft.GetComponent<Aircraft>();
		ActiveAircraft.rafficaDuration = WeatherSet.ActiveWeatherSet.WindDuration;
		ActiveAircraft.rafficaStrength = WeatherSet.ActiveWeatherSet.WindStrenght;
		windDirection = WeatherSet.ActiveWeatherSet.WindDirection;
		// The direction is in degrees from +Z toward +X. For example, 90 degrees with a wind of 10
		// gives (10, 0, 0).
		ActiveAircraft.wind = new Vector3 (Mathf.Sin(windDirection * Mathf.Deg2Rad) * WeatherSet.ActiveWeatherSet.Wind, 0f, Mathf.Cos(windDirection * Mathf.Deg2Rad) * WeatherSet.ActiveWeatherSet.Wind);
		ActiveAircraft.SetActiveCarrier(ActiveCarrier.gameObject);
		foreach (AircraftCamera ac in ActiveAircraft.GetComponentsInChildren<AircraftCamera>()) {
			AdditionalCameras.Add(ac);
		}
		
		Shadow = (GameObject)UnityEngine.Object.Instantiate((GameObject)Resources.Load(string.Format("Aircrafts/{0}/Shadow", AircraftModel)));
		Cockpit = (GameObject)UnityEngine.Object.Instantiate((GameObject)Resources.Load(string.Format("Aircrafts/{0}/Cockpit", AircraftModel)));
		Cockpit.transform.parent = Gui.transform;
			
		InnerCockpitCamera = GameObject.Find("innercockpitcamera");
		CockpitCamera = GameObject.Find("CockpitCamera");
		if (QualitySet.GlobalLevel <= 1) {
			GameObject c = GameObject.Find("glasscanopy");
			if (c != null) {
				c.renderer.enabled = false;
			}
			c = GameObject.Find("glassfront");
			if (c != null) {
				c.renderer.enabled = false;
			}
		}
		
		CameraGroup = GameObject.Find("CameraGroup");
		CameraGroup.GetComponentInChildren<CameraSmooth>().Target = ActiveAircraft.transform;
		CameraGroup.GetComponentInChildren<CameraSmooth>().distance = ActiveAircraft.CameraDistance;
		CameraGroup.GetComponentInChildren<CameraSmooth>().height = ActiveAircraft.CameraHeight;
		
		if (Master.RemoteControlled) {
			CameraGroup.GetComponent<CameraTouch>().enabled = false;
		}
		 
		Ocean = GameObject.Find("Ocean");
		
		viewRect = new Rect(0, 0, 1, 1);
		
		// Cockpit is still active here and is only hidden further down. Both lookups rely on that,
		// because FindGO does not see children of inactive objects.
		if (FindGO(Cockpit, "Refuel") != null) {
			ActiveAircraft.goRefuels.Add(FindGO(Cockpit, "Refuel"));
		}				
		
		AircraftLights = FindGO(ActiveAircraft.gameObject, "LandingLights");
		// LandingLights objects need light quality 1 or higher, and LandingLights2 objects need 2
		// or higher. Both also need a weather set that has lights.
		if (!WeatherSet.ActiveWeatherSet.Lights || QualitySet.Lights < 1) {
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("LandingLights")) {
				go.SetActive(false);
			}
		}
		if (!WeatherSet.ActiveWeatherSet.Lights || QualitySet.Lights < 2) {
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("LandingLights2")) {
				go.SetActive(false);
			}
		}
		
		Cockpit.SetActive(false);
		InputManager.ActiveInputManager.OffsetPitch = PlayerPrefs.GetFloat("OffsetPitch", -55f);
		
			
		if (RandomStart) {
			System.Random r = new System.Random();
			// A random start lies within ±7000 on X and Z, between 1200 and 2200 above the surface
			// hit below, at a speed between 100 and InitialMaxSpeed.
			StartX = -7000 + (float)r.NextDouble() * 14000;
			StartZ = -7000 + (float)r.NextDouble() * 14000;
			StartY = 1200 + (float)r.NextDouble() * 1000;
			
			// The ray starts at height 10000 and travels 20000 down, so it finds layer-15 surfaces
			// down to -10000. If nothing is hit, StartY is left as an absolute height.
			Ray r1 = new Ray(new Vector3(StartX, 10000, StartZ), Vector3.down);
			RaycastHit hit;
 			int layerMask = 1 << 15;
			
			if (Physics.Raycast(r1, out hit, 20000f, layerMask)) {
				StartY = StartY + hit.point.y;	
			}
			StartRotationY = (float)r.NextDouble() * 360;
			StartSpeed = (100 + (float)r.NextDouble() * (ActiveAircraft.InitialMaxSpeed - 100));
		} else {
			// A fixed start also treats StartY as a height above the surface found below.
			Ray r1 = new Ray(new Vector3(StartX, 10000, StartZ), Vector3.down);
			RaycastHit hit;
			int layerMask = 1 << 15;
			if (Physics.Raycast(r1, out hit, 20000f, layerMask)) {
				StartY = StartY + hit.point.y;	
			}
		}
		ActiveAircraft.SetPosition(new Vector3(StartX, StartY, StartZ));
		ActiveAircraft.transform.eulerAngles = new Vector3(0, StartRotationY, 0);
		ActiveAircraft.Velocita = StartSpeed;
		ActiveAircraft.Stato = eAereoState.INVOLO;
		ActiveAircraft.LandingGearState = StartCarrello;
		InputManager.ActiveInputManager.InitializeInputGUI((int)StartCarrello, StartPotenza);
		
		this.GUIMessage = Manager.instance.GUIMessage.GetComponent<GUIMessage>();
		
		// The level stays frozen from Awake until StartMission sets the time scale back to 1.
		Time.timeScale = 0;
		SetView(0);
	}
		
	//Salva una texture su file in formato PNG
	public IEnumerator SaveTexture(Texture2D tex, string imageName) {
		// imageName is a file path, and the write finishes before the first yield.
		byte[] byt = tex.EncodeToPNG();
		File.WriteAllBytes(imageName, byt);
		yield return null;
	}
	
	//Prossimo Tag Navigazione
	public void NextRadarTarget() {
		if (TargetTags.Count > 0) {
			int index = 0;
			for (index = 0; index < TargetTags.Count; index++) {
				if (TargetTags[index] == RadarCurrentWaypoint) {
					break;
				}
			}
			// If the current waypoint is not in the list, index ends at Count and becomes Count+1.
			// The forward loop is then skipped, and the first enabled tag is chosen. If the
			// current waypoint is the last entry, the search wraps to 0.
			if (index == (TargetTags.Count - 1)) {
				index = 0;
			} else {
				index++;
			}
			for (int i = index; i < TargetTags.Count; i++) {
				if (TargetTags[i].enabled) {
					SetRadarTarget(TargetTags[i]);
					return;
				}
			}
			// This wraps to the start of the list, so the current waypoint can be picked again
			// when it is the only enabled tag. The null below is reached only when no tag is
			// enabled or the list is empty.
			for (int i = 0; i < TargetTags.Count; i++) {
				if (TargetTags[i].enabled) {
					SetRadarTarget(TargetTags[i]);
					return;
				}
			}
		}
		SetRadarTarget(null);
	}
	
	//Prossimo tag di navigazione avente un id specifico
	public void SetRadarTargetByID(string ObjectID) {
		TargetTag tt = TargetTags.FirstOrDefault(a => a.Name == ObjectID);
		if (tt != null) {
			SetRadarTarget(tt);
		} else {
			SetRadarTarget(null);
		}
	}
	
	//Indica il prossimo target cui obiettivo della missione
	public void SetRadarTarget(TargetTag Target) {
		RadarCurrentWaypoint = Target;
		if (RadarCurrentWaypoint != null) {
			if (Target.HasIflols && RadarCurrentWaypoint.gameObject.transform.parent != null) {
				ActiveIflols = RadarCurrentWaypoint.gameObject.transform.parent.GetComponentInChildren<Iflols>();
			} else {
				ActiveIflols = null;
			}
			StateManager.ActiveStateManager.SetTargetName(RadarCurrentWaypoint.Name);
		} else {
			ActiveIflols = null;
			StateManager.ActiveStateManager.SetTargetName(string.Empty);
		}
		if (ActiveIflols == null) {
			// -2 means there is no IFLOLS for the current waypoint, and -1 means there is one but
			// no approach is being evaluated. The Iflols coroutine recomputes this every half
			// second.
			IflolsState = -2;
		} else {
			IflolsState = -1;
		}
	}
	

	//Init mission
	public virtual void InitMission() {
		RenderSettings.fog = true;
		// The camera starts 50 units above the aircraft and then eases in.
		CameraGroup.transform.position = ActiveAircraft.transform.position + (ActiveAircraft.transform.up * 50);
		CameraGroup.transform.rotation = ActiveAircraft.transform.rotation;
		CameraGroup.GetComponent<CameraSmooth>().enabled = true;
		CameraGroup.GetComponent<CameraSmooth>().SmoothIn();
		CameraView = Master.CameraView;
		SetView(CameraView);
		SetGUIEnabled(true);
		Master.GameState = eGameState.PLAYING;
		StartCoroutine(Iflols());
		InputManager.ActiveInputManager.Flaps = 0;
	}
	
	//Start mission
	protected virtual void Start() {
		Handheld.StopActivityIndicator();
		// At the lowest quality level, the Light components on landing lights are turned off,
		// while the objects themselves stay active.
		if (QualitySettings.GetQualityLevel() == 0) {
			foreach (GameObject lgo in GameObject.FindGameObjectsWithTag("LandingLights")) {
				foreach (Light lgol in lgo.GetComponentsInChildren<Light>()) {
					lgol.enabled = false;
				}
			}
		}
		Master.Paused = false;
		InputManager.ActiveInputManager.Potenza = StartPotenza;
		// Camera smoothing and fog are switched off here, and InitMission, reached through
		// StartMission, switches them back on.
		CameraGroup.GetComponent<CameraSmooth>().enabled = false;
		RenderSettings.fog = false;
		StartMission();
	}
	
	//Inizia la missione
	public virtual void StartMission() {
		MenuMusic.instance.Stop();
		if (Master.AudioRadioEnabled) {
			Gui.GetComponentInChildren<AudioRadio>().BackgroundRadio.PlayDelayed(2f);
		}
		
		// Controls must be registered before anything calls AddScore, which reads the "Score"
		// entry. Dictionary.Add throws on a duplicate name, so this must run only once per level.
		InstantiateControls();
		
		InvokeRepeating("ComputeStats", 1, 1);
		
		StartCoroutine(SearchTargets());
		
		SetView(0);
		
		// Steps must hold at least one entry, otherwise indexing throws.
		SetStep(0);
		InputManager.ActiveInputManager.InitializeInputGUI((int)StartCarrello, StartPotenza);
		
		Time.timeScale = 1;
		Started = true;
		InitMission();
		
		if (ActiveAircraft.Stato == eAereoState.LANCIOPRONTO && !Master.RemoteControlled) {
			ControlPanelManager.instance.LaunchButton.SetActive(true);
		}
	}
	
	//Inizializza i controlli di gioco
	protected virtual void InstantiateControls() {
		Controls = Manager.instance.ControlsFull;
		foreach (SingleControlManager scm in Controls.GetComponentsInChildren<SingleControlManager>(true)) {
			SingleControls.Add(scm.gameObject.name, scm);
		}
	}
		
	//Calcolo statistiche in game
	private void ComputeStats() {
		SpeedMax = Mathf.Max(SpeedMax, ActiveAircraft.Velocita);
		// This is a running mean over LevelTime seconds, with one sample added per ComputeStats
		// call. For example, with LevelTime 2, a previous average of 100 and a current speed of
		// 200, the result is (1*100 + 200) / 2 = 150.
		SpeedAvg = (((LevelTime - 1) * SpeedAvg) + ActiveAircraft.Velocita) / LevelTime;
		AltitudeAvg = (((LevelTime - 1) * AltitudeAvg) + ActiveAircraft.Altitude) / LevelTime;

	}
	
	//Cerca dei target sullo schermo
	private IEnumerator SearchTargets() {
		while(true) {
			List<TargetTag> tt = new List<TargetTag>();
			
			foreach (TargetTag t in UnityEngine.Object.FindObjectsOfType(typeof(TargetTag))) {
				if (t.enabled) {
					tt.Add(t);
				}
			}
			
			// TargetTags only grows. Tags that become disabled stay in the list and are filtered
			// out where they are used.
			foreach (TargetTag t in UnityEngine.Object.FindObjectsOfType(typeof(TargetTag))) {
				if (t.enabled && !TargetTags.Contains(t)) {
					TargetTags.Add(t);
				}
			}
			
			// The search is in viewport units, measured from the screen centre at (0.5, 0.5). The
			// starting value of 1 is larger than any on-screen distance (at most about 0.707), so
			// any visible enemy in range qualifies.
			float distanceFromCenter = 1;
			RadarCurrentTarget = null;
			for (int i = 0; i < TargetTags.Count; i++) {
				TargetTag targetTag = TargetTags[i];
				if (targetTag.gameObject != null) {
					GameObject go = targetTag.gameObject;
					float distance = (ActiveAircraft.transform.position - go.transform.position).magnitude;
					if (distance < targetTag.Distance && targetTag.IsEnemy && targetTag.IsAcquirable && targetTag.enabled) {
						Vector3 viewportPosition = ActiveLevel.MainCamera.camera.WorldToViewportPoint(go.transform.position);
						// A z greater than 0 keeps only points in front of the camera.
						if (viewportPosition.z > 0 && viewRect.Contains(viewportPosition)) {
							float ttDistance = Vector3.Distance(new Vector3(viewportPosition.x - 0.5f, viewportPosition.y - 0.5f, 0), Vector3.zero);
							if (ttDistance < distanceFromCenter) {
								distanceFromCenter = ttDistance;
								RadarCurrentTarget = targetTag;
							}
						}
					}
				}
			}
			
			// When the selected waypoint is no longer enabled, the current step's target tag is
			// preferred over simply moving to the next tag.
			if (!tt.Contains(RadarCurrentWaypoint) && RadarCurrentWaypoint != null) {
				// Displays current step target if it has a target tag
				if (ActiveLevel.CurrentStep != null && ActiveLevel.CurrentStep.TargetGO != null && ActiveLevel.CurrentStep.TargetGO.GetComponentInChildren<TargetTag>() != null) {
					ActiveLevel.SetRadarTarget(ActiveLevel.CurrentStep.TargetGO.GetComponentInChildren<TargetTag>());
				} else {
					ActiveLevel.NextRadarTarget();
				}
			}
			
			if (GUITargetMarks.instance != null) {
				GUITargetMarks.instance.SearchTargets();
			}
			if (GUIRadarTargetMarks.instance != null) {
				GUIRadarTargetMarks.instance.SearchTargets();
			}
			if (GUIRadarMissileMarks.instance != null) {
				GUIRadarMissileMarks.instance.SearchTargets();
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	
 	//Valuta stato Ilfos
	protected virtual IEnumerator Iflols() {
		while(true) {
		
			IflolsState = -2;
			
			if (ActiveIflols != null) {
				IflolsState = -1;
				// Approach guidance applies only to a carrier IFLOLS, with gear down, the aircraft
				// in flight, closer than 6000 units and under 20 degrees of HAngle. Meeting these
				// conditions also arms the hook.
				if (ActiveIflols.IsCarrier && ActiveAircraft.LandingGearState == eGearState.DOWN && ActiveAircraft.Stato == eAereoState.INVOLO && Vector3.Distance(ActiveIflols.transform.position, ActiveAircraft.transform.position) < 6000 && ActiveIflols.HAngle < 20) {
					if (!ActiveAircraft.HookEnabled) {
						ActiveAircraft.HookEnabled = true;
					}
					// VAngle below -1.5 gives state 0, above 1 gives state 2, and anything in
					// between gives state 1.
					if (ActiveLevel.ActiveIflols.VAngle < -1.5f) {
						IflolsState = 0;
					} else if (ActiveLevel.ActiveIflols.VAngle > 1f) {
						IflolsState = 2;
					} else {
						IflolsState = 1;
					}
				}
			}
			 
			// With an altitude limit on the current step, 1 means at or below the limit and 3
			// means above it. Otherwise the highest level reached by any EnBase wins: revealed 1,
			// acquirable 2, acquired 3. The value is never lowered within one pass.
			int ilsState = 0;
			if (CurrentStep != null && CurrentStep.AltLimit > 0) {
				ilsState = 1;
				if (ActiveAircraft.Altitude > CurrentStep.AltLimit) {
					ilsState = 3;
				} else {
					ilsState = 1;
				}
			} else {
				foreach (EnBase eb in UnityEngine.Object.FindObjectsOfType(typeof(EnBase))) {
					if (eb.Revealed && ilsState < 1) {
						ilsState = 1;
					}
					if (eb.ShowIls) {
						if (eb.Acquirable && ilsState < 2) {
							ilsState = 2;
						}
						if (eb.Acquired && ilsState < 3) {
							ilsState = 3;
						}
					}
				}
			}
			
			// The alarm plays only when the state changes into 3 during play, not on every
			// half-second check.
			if (ILSState != ilsState) {
				ILSState = ilsState;
				if (ILSState == 3 && Master.GameState == eGameState.PLAYING) {
					ActiveAircraft.goAudioAlarm2.audio.Play();	
				}
			}
			
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	//Cerca un oggetto figlio con il nome indicato
	public static GameObject FindGO(GameObject Container, string Name) {
		// GetComponentsInChildren includes Container itself and skips inactive children. The first
		// match in hierarchy order is returned, and null is returned when nothing matches.
		foreach (Transform t in Container.GetComponentsInChildren<Transform>()) {
			if (t.gameObject.name == Name) {
				return t.gameObject;
			}
		}
		return null;
	}
	
	//Gestisce la vista durante il gioco
	public void SetView(int view) {
		InputManager.ActiveInputManager.ResetView(true);
		switch (view) {
		case 0:
			MainCamera.transform.parent = CameraGroup.transform;
			MainCamera.transform.localPosition = Vector3.zero;
			MainCamera.transform.localEulerAngles = Vector3.zero;
			CameraGroup.transform.parent = null;
			CameraGroup.GetComponent<CameraTouch>().enabled = !Master.RemoteControlled;
					
			// Shadows reach 60 units outside the aircraft and only 1.5 units in the cockpit.
			QualitySettings.shadowDistance = 60;
			CockpitCamera.SetActive(false);
			MainCamera.SetActive(true);
			AircraftCamera.SetActive(true);
			Shadow.SetActive(true);
			break;
		case 1:
			CameraGroup.GetComponent<CameraTouch>().enabled = false;
			QualitySettings.shadowDistance = 1.5f;
			MainCamera.SetActive(false);
			AircraftCamera.SetActive(false);
			CockpitCamera.SetActive(true);
			CockpitCamera.GetComponentInChildren<Camera>().fieldOfView = 60;
			Shadow.SetActive(false);
			foreach (CockpitOrientation co in Cockpit.GetComponentsInChildren<CockpitOrientation>()) {
				co.OnEnable();
			}
			break;
		case 2:
			CameraGroup.GetComponent<CameraTouch>().enabled = false;
			MainCamera.SetActive(false);
			AircraftCamera.SetActive(false);
			CockpitCamera.transform.localEulerAngles = Vector3.zero;
			CockpitCamera.SetActive(true);
			CockpitCamera.GetComponentInChildren<Camera>().fieldOfView = 60;
			Shadow.SetActive(false);
			break;
		default:
			CameraGroup.GetComponent<CameraTouch>().enabled = !Master.RemoteControlled;
			QualitySettings.shadowDistance = 60;
			CockpitCamera.SetActive(false);
			MainCamera.SetActive(true);
			AircraftCamera.SetActive(true);
			Shadow.SetActive(true);	
			// The index comes from CameraView, not from view, so CameraView must already hold a
			// value of 3 or more when this branch runs. View 3 maps to AdditionalCameras[0].
			AdditionalCameras[CameraView - 3].Init();
			break;
		}
		currentView = view;
		if (GUITargetMarks.instance != null) {
			GUITargetMarks.instance.InitCamera();
		}
	}
	
	//Abilita e disabilita le GUI
	public virtual void SetGUIEnabled(bool enabled) {
		Controls.SetActive(enabled);
		if (enabled) {
			switch (CameraView) {
			case 0:
				Cockpit.SetActive(false);
				ControlPanelManager.instance.Radar.SetActive(true);
				ControlPanelManager.instance.ILS.SetActive(true);
				ControlPanelManager.instance.HUD.SetActive(false);
				ControlPanelManager.instance.HUDNumbers.SetActive(true);
				break;
			case 1:
				Cockpit.SetActive(true);
				ControlPanelManager.instance.Radar.SetActive(false);
				ControlPanelManager.instance.ILS.SetActive(false);
				ControlPanelManager.instance.HUD.SetActive(false);
				ControlPanelManager.instance.HUDNumbers.SetActive(false);
				break;
			case 2:
				Cockpit.SetActive(false);
				ControlPanelManager.instance.Radar.SetActive(true);
				ControlPanelManager.instance.ILS.SetActive(true);
				ControlPanelManager.instance.HUDNumbers.SetActive(true);
				// In view 2, the HUD appears only above quality level 1.
				ControlPanelManager.instance.HUD.SetActive(QualitySet.GlobalLevel > 1);
				break;
			default:
				Cockpit.SetActive(false);
				ControlPanelManager.instance.Radar.SetActive(true);
				ControlPanelManager.instance.ILS.SetActive(true);
				ControlPanelManager.instance.HUD.SetActive(false);
				ControlPanelManager.instance.HUDNumbers.SetActive(true);
				break;
			}
			// The current target name is set again to refresh its display after GUI elements were
			// switched.
			StateManager.ActiveStateManager.SetTargetName(StateManager.ActiveStateManager.TargetName);
		} else {
			Cockpit.SetActive(false);
		}
	}
	
	//Passa allo step successivo della missione
	public virtual void NextStep() {
		if (CurrentStepIndex < Steps.Count - 1) {
			SetStep(CurrentStepIndex + 1);
		} else {
			SetGUIEnabled(false);
			// A null CurrentStep is the signal FixedUpdate uses to stop the guns and run the win
			// countdown.
			CurrentStep = null;
		}
	}
	
	//Imposta uno step specifico
	public virtual void SetStep(int StepIndex) {
		CurrentStepIndex = StepIndex;
		CurrentStep = Steps[StepIndex];
		// Steps already accomplished are skipped by recursing through NextStep. If every remaining
		// step is done, CurrentStep ends up null, and FixedUpdate treats that as the win
		// countdown.
		if (!CurrentStep.Accomplished) {
			CurrentStep.Init();
			if (!string.IsNullOrEmpty(CurrentStep.TargetName)) {
				SetRadarTargetByID(CurrentStep.TargetName);
			}
			CurrentStep.DisplayStartMessage();
		} else {
			NextStep();
		}
	}
	
	//Avvia il messaggio di inizio Step
	public void StartDisplayCurrentstepMessage(float startDelay, string audioclipName, float delayFromAudioClip, TextMessageEntity message, SingleControlManager tutorialControl, string tutorialVerb) {
		StartCoroutine(DisplayCurrentstepMessage(startDelay, audioclipName, delayFromAudioClip, message, tutorialControl, tutorialVerb));
	}	
	
	//Visualizza il messaggio
	public IEnumerator DisplayCurrentstepMessage(float startDelay, string audioClipName, float delayFromAudioClip, TextMessageEntity message, SingleControlManager tutorialControl, string tutorialVerb) {
		// The step index is captured so that a message queued for a step that ended during the
		// wait is dropped. WaitForSeconds uses scaled time, so a pause stretches the delay.
		int currentStepIndex = CurrentStepIndex;
		yield return new WaitForSeconds(startDelay);
		if (currentStepIndex == CurrentStepIndex && Master.GameState == eGameState.PLAYING) {
			if (!string.IsNullOrEmpty(audioClipName)) {
				Gui.GetComponentInChildren<AudioRadio>().AddAudioMessage(audioClipName);
			}
			
			if (message != null || tutorialControl != null) {
				yield return new WaitForSeconds(delayFromAudioClip);
				if (currentStepIndex == CurrentStepIndex) {
					if (message != null && !string.IsNullOrEmpty(message.text)) {
						GUIMessage.DisplayMessage(message.text, message.duration);
					}
					if (tutorialControl != null) {
						tutorialControl.gameObject.SetActive(true);
						if (!string.IsNullOrEmpty(tutorialVerb)) {
							tutorialControl.Evidence(tutorialVerb);
						}
					}
				}
			}
		}
	}

	//Gioco terminato ed utente risulta vincitore
	public virtual void Win() {
		// This guard makes Win run once. The state change also takes FixedUpdate out of the
		// PLAYING branch.
		if (Master.GameState != eGameState.WIN) {
			Master.GameState = eGameState.WIN;
			CancelInvoke("ComputeStats");
			Master.Paused = true;
			SetGUIEnabled(false);
			// From the cockpit view, the external camera group is first placed 10 units above the
			// aircraft so the switch to view 0 does not jump from a stale position.
			if (currentView == 1) {
				CameraGroup.transform.position = ActiveAircraft.transform.position + (ActiveAircraft.transform.up * 10);
				CameraGroup.transform.rotation = ActiveAircraft.transform.rotation;
			}
			SetView(0);
			CameraGroup.GetComponent<CameraSmooth>().enabled = false;
			CameraGroup.GetComponent<RotateAR2>().enabled = true;
			InputManager.ActiveInputManager.ResetView(true);
			
			GUIMessage.Stop();
			Gui.GetComponentInChildren<AudioRadio>().Stop();
			
			MenuMusic.instance.PlayClips("win", "menu");
			CheckAchievements();
			ShowWinSummary();
			
		}
	}
	
	//Mostra le caratteristiche della missione conclusa per l'utente
	public virtual void ShowWinSummary()	{
		MenuMaster.instance.LoadViewImmediate("Win");	
	}
	
	//Utente lose il gioco
	public void GameOver() {
		GameOver(string.Empty);
	}
	public virtual void GameOver(string Message) {
		// GameState is set to GAMEOVER further down, and this guard stops the sequence from
		// repeating.
		if (Master.GameState != eGameState.GAMEOVER) {
			CancelInvoke("ComputeStats");
			Master.Paused = true;
			SetGUIEnabled(false);
			if (currentView == 1) {
				CameraGroup.transform.position = ActiveAircraft.transform.position + (ActiveAircraft.transform.up * 10);
				CameraGroup.transform.rotation = ActiveAircraft.transform.rotation;
			}
			SetView(0);
			CameraGroup.GetComponent<CameraSmooth>().enabled = false;
			ActiveAircraft.End();
			InputManager.ActiveInputManager.ResetView(true);
			
			GUIMessage.Stop();
			Gui.GetComponentInChildren<AudioRadio>().Stop();
			Master.GameState = eGameState.GAMEOVER;
			CameraGroup.GetComponent<RotateAR2>().enabled = true;
			
			MenuMusic.instance.PlayClip("gameover");
			
			EndMessage = Message;
			CheckAchievements();
			ShowGameOverSummary();
		}
	}
	
	//Mostra la schermata di fine gioco
	public virtual void ShowGameOverSummary() {
		MenuMaster.instance.LoadViewImmediate("End");
	}
	
	//Controlli di gioco fixed
	protected virtual void FixedUpdate() {
		
		if (Master.GameState == eGameState.PLAYING) {
			// After a crash, the game-over screen waits for endtimeLeft, which starts at 2
			// seconds. The win path uses the same countdown.
			if (ActiveAircraft.Stato == eAereoState.ESPLOSO || ActiveAircraft.Stato == eAereoState.COLLISIONETERRA) {
				if (endtimeLeft <= 0) {
					GameOver();
				} else {
					levelTime += Time.deltaTime;
					endtimeLeft -= Time.deltaTime;
				}
			} else {
				if (CurrentStep == null) {
					// Once every step is done, any firing gun is stopped before the win.
					if (ActiveAircraft.MachineGun.IsFiring) {
						ActiveAircraft.MachineGun.FireEnd();
					}
					if (endtimeLeft <= 0) {
						Win();
					} else {
						endtimeLeft -= Time.deltaTime;
					}
				} else {
					// A LevelAvailableTime of 0 or less means there is no time limit. For example,
					// with 120 available and LevelTime at 120.02, the mission ends with the
					// timeout message.
					if (LevelAvailableTime > 0 && LevelAvailableTime - LevelTime < 0) {
						GameOver(Localization.Get("msg_timeout"));
						return;
					}
					levelTime += Time.deltaTime;
					LevelTime += Time.deltaTime;
					CurrentStep.Update();
					// Destroy steps keep being evaluated every tick even when they are not the
					// current step.
					foreach (LevelStep step in Steps) {
							if (step is LevelStep_Destroy && !step.Accomplished) {
								step.Update();
							}
					}
				}
			}

			if (IsShacking) {
				// The angle grows at 55 radians per second, so one full sine cycle (2π) lasts
				// about 0.114 s. Each finished cycle halves the amplitude in degrees: 4, 2, 1,
				// 0.5. After four cycles, roughly 0.46 s in all, the shake stops and the saved
				// angles are put back.
				float totalAngle = (Time.time-hitTime)*(55);
				
				ActiveLevel.InnerCockpitCamera.transform.localEulerAngles = new Vector3(originalInnerCockpit.x + Mathf.Sin(totalAngle)*wobbleDistance, originalInnerCockpit.y, originalInnerCockpit.z);
				ActiveLevel.CockpitCamera.transform.localEulerAngles = new Vector3(originalCockpit.x + Mathf.Sin(totalAngle)*wobbleDistance, originalCockpit.y, originalCockpit.z);
				ActiveLevel.MainCamera.transform.localEulerAngles = new Vector3(originalMain.x + Mathf.Sin(totalAngle)*wobbleDistance, originalMain.y, originalMain.z);
				// check if wobble time is done
				if (totalAngle > Mathf.PI*2) {
					hitTime = Time.time;
					wobbleDistance /= 2;
					wobbleNumber--;
					
					if (wobbleNumber == 0) {
						IsShacking = false;
						ActiveLevel.InnerCockpitCamera.transform.localEulerAngles = originalInnerCockpit;
						ActiveLevel.CockpitCamera.transform.localEulerAngles = originalCockpit;
						ActiveLevel.MainCamera.transform.localEulerAngles = originalMain;
					}
				}
			} 
		}
	}
	
	//Avvia lo shake delle camere
	public void Shake() {
		originalInnerCockpit = InnerCockpitCamera.transform.localEulerAngles;
		originalCockpit = ActiveLevel.CockpitCamera.transform.localEulerAngles;
		originalMain = ActiveLevel.MainCamera.transform.localEulerAngles;
		IsShacking = true;
		
		hitTime = Time.time;
		wobbleNumber = HIT_WOBBLE_NUMBER;
		wobbleDistance = HIT_WOBBLE_DISTANCE;
	}
	
	//Inizializza il replay
	public virtual void InitReplay(int index) {}
	
	//Inizia il replay
	public virtual void StartReplay() {}
	
	//Play o Pausa del replay
	public virtual void PlayPauseReplay() {}

	//Stop del replay
	public virtual void StopReplay() {}
	
	//Seleziona una delle camere disponibili nel replay
	public virtual void SetReplayCamera(int Index) {}
	
	//Ruota le camere nel replay
	public virtual void NextReplayCamera() {}
	
	//Controlla se si sono guadagnati achievements
	public virtual bool CheckAchievements() {
		return false;
	}
	
}
