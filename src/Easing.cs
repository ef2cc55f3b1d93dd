using UnityEngine;

public enum EasingType {
	Linear,
	Quadratic,
	Cubic,
	Quartic
}

// Curve di easing: t da 0 a 1 (fuori intervallo viene limitato)
public static class Easing {
	public static float EaseIn(float t, EasingType type) {
		t = Mathf.Clamp01(t);
		switch (type) {
		case EasingType.Quadratic: return t * t;
		case EasingType.Cubic: return t * t * t;
		case EasingType.Quartic: return t * t * t * t;
		default: return t;
		}
	}
}
