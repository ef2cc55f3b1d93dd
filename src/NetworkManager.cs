using System.Linq;
using UnityEngine;

/// <summary>
/// Gioco in rete: questo gioco fa da schermo (server) e aspetta un telecomando, oppure fa da
/// telecomando (client), trova lo schermo e lo comanda. Il telecomando manda i suoi comandi
/// all'InputManager dello schermo e i pulsanti delle sue viste al livello e al replay dello
/// schermo; lo schermo gli manda la vista aperta e lo stato della partita.
/// L'indirizzo e la porta dello schermo vengono dalle impostazioni.
/// </summary>
public class NetworkManager : MonoBehaviour
{
	public static NetworkManager ActiveNetworkManager;
	public int Connections = 1;
	[HideInInspector] public NetworkPlayer clientPlayer;			// Il telecomando collegato (sullo schermo)
	[HideInInspector] public string ServerIP = string.Empty;		// Lo schermo trovato (sul telecomando)
	[HideInInspector] public eStatoAereo StatoAereo;				// Stato dell'aereo sullo schermo (sul telecomando)

	bool searching;
	bool synced;						// Il telecomando ha gia' ricevuto lo stato del livello caricato
	string stateSent;
	float[] inputSent;

	static string ServerAddress {
		get { return PlayerPrefs.GetString("NetworkServer", "localhost"); }
	}

	static int Port {
		get { return PlayerPrefs.GetInt("NetworkPort", 25000); }
	}

	void Awake()
	{
		ActiveNetworkManager = this;
		DontDestroyOnLoad(gameObject);
	}

	// Schermo

	public void StartServer()
	{
		Network.InitializeServer(Connections, Port);
	}

	public void CloseServer()
	{
		Network.Disconnect();
		Master.RemoteControlled = false;
	}

	void OnPlayerConnected(NetworkPlayer player)
	{
		clientPlayer = player;
		stateSent = null;
		Master.RemoteControlled = true;
	}

	void OnPlayerDisconnected(NetworkPlayer player)
	{
		Master.RemoteControlled = false;
	}

	// Telecomando

	public void StartClient()
	{
		ServerIP = string.Empty;
		searching = true;
		Search();
	}

	// Cerca lo schermo finche' non risponde
	void Search()
	{
		if (searching && !Network.isClient && Network.Connect(ServerAddress, Port) != NetworkConnectionError.NoError) {
			searching = false;
		}
	}

	void OnFailedToConnect(NetworkConnectionError error)
	{
		if (searching) {
			Invoke("Search", 1f);
		}
	}

	void OnConnectedToServer()
	{
		searching = false;
		inputSent = null;
		ServerIP = Network.connections[0].ipAddress;
	}

	void OnDisconnectedFromServer()
	{
		ServerIP = string.Empty;
	}

	public void StopClient()
	{
		searching = false;
		CancelInvoke("Search");
		Network.Disconnect();
		ServerIP = string.Empty;
	}

	// Lascia la partita in corso sullo schermo
	public void EndClient()
	{
		Network.RPC("End");
	}

	public void InputServer(string command)
	{
		Network.RPC("InputCommand", command);
	}

	public void LoadNetworkMenuServer()
	{
		Network.RPC("LoadNetworkMenu");
	}

	public void LoadReplayServer()
	{
		Network.RPC("LoadReplay");
	}

	public void ReplayBackServer()
	{
		Network.RPC("ReplayBack");
	}

	public void ReplayRestartServer()
	{
		Network.RPC("ReplayRestart");
	}

	public void ReplayPlayPauseServer()
	{
		Network.RPC("ReplayPlayPause");
	}

	public void ReplayViewServer()
	{
		Network.RPC("ReplayView");
	}

	// Il livello scelto sul telecomando parte anche sullo schermo
	void OnLevelWasLoaded(int level)
	{
		stateSent = null;
		inputSent = null;
		synced = false;
		if (Network.isClient && Master.SelectedPlayBox != null && Application.loadedLevelName == Master.SelectedPlayBox.sceneName) {
			Network.RPC("LoadLevel", Master.SelectedPlayBox.ID, Master.Aircraft, Master.SelectedPlayBox.sceneName);
		}
	}

	void Update()
	{
		if (Network.isClient) {
			SendInput();
		} else if (Network.isServer && Master.RemoteControlled) {
			SendState();
		}
	}

	// I comandi del telecomando, quando cambiano
	void SendInput()
	{
		InputManager im = InputManager.ActiveInputManager;
		if (im == null || !synced) {
			return;
		}
		float[] input = { im.Potenza, im.Flaps, im.Airbrake, im.Rudder, im.Pitch, im.PitchYaw.x, im.PitchYaw.z, im.YawNoSens, im.PanAngle.x, im.PanAngle.y, im.Zoom };
		if (inputSent == null || !input.SequenceEqual(inputSent)) {
			inputSent = input;
			Network.RPC("SetInput", input.Cast<object>().ToArray());
		}
	}

	// La vista aperta sullo schermo e lo stato della partita, quando cambiano
	void SendState()
	{
		if (MenuMaster.instance == null || MenuMaster.instance.ActiveMenuView == null) {
			return;
		}
		string view = MenuMaster.instance.ActiveMenuView.name;
		Level level = Level.ActiveLevel;
		int stato = level != null && level.ActiveAircraft != null ? (int)InputManager.ActiveInputManager.StatoAereo : 0;
		string state = string.Join(" ", Application.loadedLevelName, view, Master.GameState, Master.Paused, stato);
		if (state != stateSent) {
			stateSent = state;
			Network.RPC("SetState", Application.loadedLevelName, view, (int)Master.GameState, Master.Paused, stato, level != null ? level.LevelTime : 0f, InputManager.ActiveInputManager != null ? InputManager.ActiveInputManager.Potenza : 0f);
		}
	}

	// Sul telecomando: apre la vista che corrisponde a quella dello schermo
	[RPC]
	void SetState(string scene, string view, int gameState, bool paused, int stato, float levelTime, float potenza)
	{
		Master.GameState = (eGameState)gameState;
		Master.Paused = paused;
		StatoAereo = (eStatoAereo)stato;
		if (StateManager.ActiveStateManager != null) {
			StateManager.ActiveStateManager.LevelTime = levelTime;
		}
		if (Master.SelectedPlayBox == null || scene != Application.loadedLevelName || scene != Master.SelectedPlayBox.sceneName || MenuMaster.instance == null) {
			return;
		}
		// La manetta del telecomando parte da quella del livello
		if (!synced) {
			synced = true;
			InputManager.ActiveInputManager.Potenza = potenza;
		}
		string remoteView;
		switch (view) {
		case "InGame":
			remoteView = "InGame";
			break;
		case "Pause":
			remoteView = "PauseRemote";
			break;
		case "Replay":
			remoteView = "ReplayRemote";
			break;
		case "Win":
		case "End":
			remoteView = "EndRemote";
			break;
		default:
			// Le pagine d'aiuto prima del via
			remoteView = paused ? "StartRemote" : "InGame";
			break;
		}
		if (MenuMaster.instance.ActiveMenuView == null || MenuMaster.instance.ActiveMenuView.name != remoteView) {
			MenuMaster.instance.LoadView(remoteView);
		}
	}

	// Sullo schermo: quanto chiede il telecomando

	[RPC]
	void LoadLevel(string boxID, string aircraft, string scene)
	{
		PlayBox box = PlayBox.PlayBoxes.FirstOrDefault(a => a.ID == boxID);
		if (box == null || box.locked) {
			return;
		}
		Debug.Log("remote: level " + boxID);
		Master.SelectedPlayBox = box;
		Master.Aircraft = aircraft;
		Master.Replay = false;
		Time.timeScale = 1f;
		MenuMaster.PlaySceneLevel(box.sceneName);
	}

	[RPC]
	void SetInput(float potenza, float flaps, float airbrake, float rudder, float pitch, float pitchX, float pitchZ, float yaw, float panX, float panY, float zoom)
	{
		InputManager im = InputManager.ActiveInputManager;
		if (im == null) {
			return;
		}
		im.Potenza = potenza;
		im.Flaps = flaps;
		im.Airbrake = airbrake;
		im.Rudder = rudder;
		im.Pitch = pitch;
		im.PitchYaw = new Vector3(pitchX, 0, pitchZ);
		im.YawNoSens = yaw;
		im.PanAngle = new Vector2(panX, panY);
		im.Zoom = zoom;
	}

	[RPC]
	void InputCommand(string command)
	{
		InputManager im = InputManager.ActiveInputManager;
		if (im == null || Level.ActiveLevel == null) {
			return;
		}
		Debug.Log("remote: " + command);
		switch (command) {
		case "SetPaused":
			im.SetPaused();
			break;
		case "SetResumed":
			im.SetResumed();
			break;
		case "SetViewChanged":
			im.SetViewChanged();
			break;
		case "SetViewBase":
			im.SetViewBase();
			break;
		case "Launch":
			im.Launch();
			break;
		}
	}

	// Come l'uscita dalla pausa: un volo libero lasciato vale come vittoria
	[RPC]
	void End()
	{
		if (Level.ActiveLevel == null || Master.GameState != eGameState.PLAYING) {
			return;
		}
		Debug.Log("remote: end");
		Master.Paused = false;
		Time.timeScale = 1f;
		LevelStep_FreeFlight freeflight = Level.ActiveLevel.CurrentStep as LevelStep_FreeFlight;
		if (freeflight != null) {
			freeflight.Accomplished = true;
			Level.ActiveLevel.Win();
		} else {
			Level.ActiveLevel.GameOver();
		}
	}

	[RPC]
	void LoadNetworkMenu()
	{
		Debug.Log("remote: menu");
		Master.ActiveMenu = "Server";
		Master.Replay = false;
		Master.Paused = false;
		Time.timeScale = 1f;
		MenuMaster.PlaySceneLevel("menu");
	}

	[RPC]
	void LoadReplay()
	{
		if (Master.GameState != eGameState.WIN && Master.GameState != eGameState.GAMEOVER) {
			return;
		}
		Debug.Log("remote: replay");
		MenuMaster.instance.LoadView("Replay");
	}

	MenuViewReplay ActiveReplayView {
		get { return MenuMaster.instance != null ? MenuMaster.instance.ActiveMenuView as MenuViewReplay : null; }
	}

	[RPC]
	void ReplayBack()
	{
		Debug.Log("remote: replay back");
		if (ActiveReplayView != null) {
			ActiveReplayView.Back();
		}
	}

	[RPC]
	void ReplayRestart()
	{
		Debug.Log("remote: replay restart");
		if (ActiveReplayView != null) {
			ActiveReplayView.Restart();
		}
	}

	[RPC]
	void ReplayPlayPause()
	{
		Debug.Log("remote: replay play/pause");
		if (ActiveReplayView != null) {
			ActiveReplayView.PlayPause();
		}
	}

	[RPC]
	void ReplayView()
	{
		Debug.Log("remote: replay view");
		if (ActiveReplayView != null) {
			ActiveReplayView.View();
		}
	}
}
