// Switch: a touch turns it on or off
public class SingleControlManager_SwitchVertical : SingleControlManager {
	protected override void Refresh() {
		base.Refresh();
		ShowChecked();
	}

	void OnClick() {
		Switch();
	}
}
