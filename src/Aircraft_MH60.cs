using UnityEngine;

// Helicopter: an aircraft with the rescue rope
public class Aircraft_MH60 : Aircraft {
	public Rope Rope;
}
