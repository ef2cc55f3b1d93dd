// The state of the gear (and of the wings): UP, the default, is the gear retracted in flight
public enum eGearState {
	UP,
	DOWN,
	TOUP,
	TODOWN
}
