using System.Linq;
using UnityEngine;

/// <summary>
/// Network play: this game is the screen (server) and waits for a remote, or it is the
/// remote (client), finds the screen and drives it. The remote sends its controls
/// to the screen's InputManager and its views' buttons to the screen's level and
/// replay; the screen sends it the open view and the state of the game.
/// The screen's address and port come from the settings.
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

	// Screen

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

	// Remote

	public void StartClient()
	{
		ServerIP = string.Empty;
		searching = true;
		Search();
	}

	// Looks for the screen until it answers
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

	// Leaves the game in progress on the screen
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

	// The level chosen on the remote starts on the screen too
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

	// The remote's controls, when they change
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

	// The view open on the screen and the state of the game, when they change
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

	// On the remote: opens the view that matches the screen's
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
		// The remote's throttle starts from the level's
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
			// The help pages before the start
			remoteView = paused ? "StartRemote" : "InGame";
			break;
		}
		if (MenuMaster.instance.ActiveMenuView == null || MenuMaster.instance.ActiveMenuView.name != remoteView) {
			MenuMaster.instance.LoadView(remoteView);
		}
	}

	// On the screen: what the remote asks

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

	// As the exit from the pause: a free flight left counts as a win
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
