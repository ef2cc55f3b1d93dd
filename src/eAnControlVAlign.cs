// Allineamento verticale di un elemento sullo schermo (AnElement)
public enum eAnControlVAlign {
	TOP,
	BOTTOM
}
