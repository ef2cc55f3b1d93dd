using UnityEngine;

// Keyboard keys for weapons, radar and engine (the axes use the arrows and WASD)
public static class InputKeys {
	public static KeyCode KeyFireGun = KeyCode.Space;
	public static KeyCode KeyFireMissile = KeyCode.M;
	public static KeyCode KeyFireFlare = KeyCode.F;
	public static KeyCode KeyRadar = KeyCode.R;
	public static KeyCode KeyThrottleUp = KeyCode.PageUp;
	public static KeyCode KeyThrottleDown = KeyCode.PageDown;
}
