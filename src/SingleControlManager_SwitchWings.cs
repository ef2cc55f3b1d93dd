// Interruttore: il tocco lo accende o lo spegne
public class SingleControlManager_SwitchWings : SingleControlManager {
	protected override void Refresh() {
		base.Refresh();
		ShowChecked();
	}

	void OnClick() {
		Switch();
	}
}
