// Button: held (fire) or tapped
public class SingleControlManager_Button : SingleControlManager {
}
