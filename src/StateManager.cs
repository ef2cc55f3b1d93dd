using UnityEngine;

// The game state that the GUI shows: the active aircraft's position, the radar's current waypoint,
// the level's time and the vertical mode
public class StateManager : MonoBehaviour {
	public static StateManager ActiveStateManager;
	public UILabel TargetLabel;					// Etichetta col nome del waypoint
	[HideInInspector] public Vector3 AircraftPosition;
	[HideInInspector] public Vector3 AircraftEulerAngles;
	[HideInInspector] public Vector3 TargetPosition;
	[HideInInspector] public Vector3 TargetEulerAngles;
	[HideInInspector] public string TargetName = string.Empty;
	[HideInInspector] public float LevelTime;
	[HideInInspector] public bool Vertical;

	void Awake() {
		ActiveStateManager = this;
	}

	public void SetTargetName(string Name) {
		TargetName = Name ?? string.Empty;
		if (TargetLabel != null)
			TargetLabel.text = TargetName;
		UpdateState();
	}

	void LateUpdate() {
		UpdateState();
	}

	void UpdateState() {
		Level level = Level.ActiveLevel;
		if (level == null || level.ActiveAircraft == null)
			return;
		AircraftPosition = level.ActiveAircraft.transform.position;
		AircraftEulerAngles = level.ActiveAircraft.transform.eulerAngles;
		Vertical = level.ActiveAircraft.Vertical;
		LevelTime = level.LevelTime;
		if (level.RadarCurrentWaypoint != null && level.RadarCurrentWaypoint.Name == TargetName) {
			TargetPosition = level.RadarCurrentWaypoint.transform.position;
			TargetEulerAngles = level.RadarCurrentWaypoint.transform.eulerAngles;
		}
	}
}
