// A replay frame of a destroyable element
public class ObjectFrameDE : ObjectFrame {
	public bool Destroyed;
}
