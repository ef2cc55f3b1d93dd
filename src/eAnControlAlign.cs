// Allineamento orizzontale di un elemento sullo schermo (AnElement)
public enum eAnControlAlign {
	LEFT,
	RIGHT
}
