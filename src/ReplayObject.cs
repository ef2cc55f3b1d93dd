using UnityEngine;

// An object that is recorded and played back in the replay
public class ReplayObject : MonoBehaviour {
	// The object joins the level's replay objects
	protected virtual void Start() {
		if (Level.ActiveLevel != null && !Level.ActiveLevel.ReplayObjectList.Contains(gameObject))
			Level.ActiveLevel.ReplayObjectList.Add(gameObject);
	}

	public virtual void InitReplay(ObjectFrame Frame) {
		if (Frame != null)
			SetReplayFrame(Frame);
	}

	public virtual ObjectFrame RecordReplayFrame() {
		ObjectFrame frame = new ObjectFrame();
		frame.Position = transform.position;
		frame.EulerAngles = transform.eulerAngles;
		return frame;
	}

	public virtual void SetReplayFrame(ObjectFrame Frame) {
		transform.position = Frame.Position;
		transform.eulerAngles = Frame.EulerAngles;
	}
}
