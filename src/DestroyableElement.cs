using UnityEngine;

/// <summary>
/// An object that can be destroyed: hits use up its Health; at zero it turns destroyed
/// (intact parts off, wreckage on, explosion), gives Score points and records it
/// for the replay.
/// </summary>
public class DestroyableElement : ReplayObject
{
	public float Health = 100;
	public int Score = 100;
	public GameObject[] ActiveGameObjects = new GameObject[0];						// Parti intatte
	public GameObject[] DestroyedGameObjects = new GameObject[0];					// Rottami
	public string ExplosionName;													// Risorsa in Explosions/
	public Vector3 ExplosionOffset;
	public float ExplosionForce;
	public float ExplosionRange = 50;
	public bool RemoveAfter;														// Distrutto, l'oggetto intero si rimuove dopo poco
	[HideInInspector] public bool Destroyed;
	[HideInInspector] public string PendingReplayEvents = string.Empty;

	// Removed from the scene, it leaves the replay too
	void OnDestroy()
	{
		if (Level.ActiveLevel != null) {
			Level.ActiveLevel.ReplayObjectList.Remove(gameObject);
		}
	}

	// A hit taken
	public void Hit(float damage)
	{
		if (Destroyed) {
			return;
		}
		Health -= damage;
		if (Health <= 0) {
			Destroyed = true;
			PendingReplayEvents = "destroyed";
			DestroyObject();
			Level.ActiveLevel.AddScore(Score);
		}
	}

	protected virtual void DestroyObject()
	{
		if (!RemoveAfter) {
			foreach (GameObject go in ActiveGameObjects) {
				go.SetActive(false);
			}
		}
		foreach (GameObject go in DestroyedGameObjects) {
			go.SetActive(true);
		}
		if (!string.IsNullOrEmpty(ExplosionName)) {
			Object.Instantiate(Resources.Load(string.Format("Explosions/{0}", ExplosionName)), transform.position + ExplosionOffset, Quaternion.identity);
		}
		TargetTag tag = GetComponent<TargetTag>();
		if (tag != null) {
			tag.enabled = false;
		}
		// With RemoveAfter the whole object disappears shortly after
		if (RemoveAfter) {
			gameObject.AddComponent<TimeDestroyer>().Delay = 3;
		}
	}

	public override ObjectFrame RecordReplayFrame()
	{
		ObjectFrameDE frame = new ObjectFrameDE();
		frame.Position = transform.position;
		frame.EulerAngles = transform.eulerAngles;
		frame.Destroyed = Destroyed;
		frame.Events = PendingReplayEvents;
		PendingReplayEvents = string.Empty;
		return frame;
	}

	public override void SetReplayFrame(ObjectFrame Frame)
	{
		transform.position = Frame.Position;
		transform.eulerAngles = Frame.EulerAngles;
		ObjectFrameDE frame = Frame as ObjectFrameDE;
		if (frame != null && frame.Destroyed != Destroyed) {
			Destroyed = frame.Destroyed;
			foreach (GameObject go in ActiveGameObjects) {
				go.SetActive(!Destroyed || RemoveAfter);
			}
			foreach (GameObject go in DestroyedGameObjects) {
				go.SetActive(Destroyed);
			}
		}
	}
}
