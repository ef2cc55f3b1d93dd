// Stato del carrello (e delle ali): UP, il default, e' il carrello retratto in volo
public enum eGearState {
	UP,
	DOWN,
	TOUP,
	TODOWN
}
