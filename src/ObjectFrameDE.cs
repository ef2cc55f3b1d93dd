// Fotogramma di replay di un elemento distruttibile
public class ObjectFrameDE : ObjectFrame {
	public bool Destroyed;
}
