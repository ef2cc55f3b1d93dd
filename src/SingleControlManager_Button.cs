// Pulsante: tenuto premuto (fuoco) o toccato
public class SingleControlManager_Button : SingleControlManager {
}
