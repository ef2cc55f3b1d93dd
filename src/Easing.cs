using UnityEngine;

// Easing curves: t from 0 to 1 (clamped outside that range)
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
