// Cursore: sa se e' tenuto premuto mentre si trascina
public class SingleControlManager_Slider : SingleControlManager {
}
