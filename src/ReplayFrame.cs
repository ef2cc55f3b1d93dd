using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A frame of the replay: the recorded state of each object of the replay.
/// </summary>
public class ReplayFrame
{
	public Dictionary<GameObject, ObjectFrame> ObjectFrames = new Dictionary<GameObject, ObjectFrame>();
}
