/// <summary>
/// Curve shapes for Easing.EaseIn: Linear gives t, Quadratic t², Cubic t³, Quartic t⁴.
/// </summary>
public enum EasingType {
	Linear,
	Quadratic,
	Cubic,
	Quartic
}
