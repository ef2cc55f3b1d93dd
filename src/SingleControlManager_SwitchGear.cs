// Switch: a touch turns it on or off
public class SingleControlManager_SwitchGear : SingleControlManager {
	protected override void Refresh() {
		base.Refresh();
		ShowChecked();
	}

	void OnClick() {
		Switch();
	}
}
