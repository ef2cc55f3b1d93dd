// Horizontal alignment of an element on the screen (AnElement)
public enum eAnControlAlign {
	LEFT,
	RIGHT
}
