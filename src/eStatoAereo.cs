// Stato dell'aereo come lo vedono i controlli: in volo, a terra, in combattimento
public enum eStatoAereo {
	INVOLO,
	ATERRA,
	COMBAT_ENTER
}
