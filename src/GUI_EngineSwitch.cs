using UnityEngine;

public class GUI_EngineSwitch : MonoBehaviour {
	public int engineIndex = 1;

	/// <summary>
	/// Every switch change fires engine engineIndex, whatever the value is.
	/// </summary>
	void OnSwitch(bool value) {
		Level.ActiveLevel.ActiveAircraft.goEngineManager[engineIndex].FireEngine();
	}
}
