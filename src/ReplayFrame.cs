using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Un fotogramma del replay: lo stato registrato di ogni oggetto del replay.
/// </summary>
public class ReplayFrame
{
	public Dictionary<GameObject, ObjectFrame> ObjectFrames = new Dictionary<GameObject, ObjectFrame>();
}
