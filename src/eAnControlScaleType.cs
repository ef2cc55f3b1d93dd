// How an element fits the screen's format: by the width or by the height (AnElement)
public enum eAnControlScaleType {
	SCALEBYWIDTH,
	SCALEBYHEIGHT
}
