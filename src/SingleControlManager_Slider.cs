// Slider: knows whether it is held while dragged
public class SingleControlManager_Slider : SingleControlManager {
}
