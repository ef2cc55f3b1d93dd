using UnityEngine;

// Tasti della tastiera per armi, radar e motore (gli assi usano frecce e WASD)
public static class InputKeys {
	public static KeyCode KeyFireGun = KeyCode.Space;
	public static KeyCode KeyFireMissile = KeyCode.M;
	public static KeyCode KeyFireFlare = KeyCode.F;
	public static KeyCode KeyRadar = KeyCode.R;
	public static KeyCode KeyThrottleUp = KeyCode.PageUp;
	public static KeyCode KeyThrottleDown = KeyCode.PageDown;
}
