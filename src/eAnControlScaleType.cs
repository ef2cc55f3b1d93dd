// Come un elemento si adatta al formato dello schermo: in base alla larghezza o all'altezza (AnElement)
public enum eAnControlScaleType {
	SCALEBYWIDTH,
	SCALEBYHEIGHT
}
