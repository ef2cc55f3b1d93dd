// The aircraft's state as the controls see it: in flight, on the ground, in combat
public enum eStatoAereo {
	INVOLO,
	ATERRA,
	COMBAT_ENTER
}
