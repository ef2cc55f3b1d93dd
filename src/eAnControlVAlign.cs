// Vertical alignment of an element on the screen (AnElement)
public enum eAnControlVAlign {
	TOP,
	BOTTOM
}
