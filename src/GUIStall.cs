/*
 * Every 0.4 seconds while enabled, shows the sprite, or the renderer if there is no UISprite, only
 * while the active aircraft's Stallo flag is set.
 */
using UnityEngine;

public class GUIStall : MonoBehaviour {
	private UISprite sprite;

	private void Awake() {
		sprite = GetComponent<UISprite>();
	}

	private void OnEnable() {
		InvokeRepeating("updateGUI", 0f, 0.4f);
	}

	private void OnDisable() {
		CancelInvoke("updateGUI");
	}

	private void updateGUI() {
		if (sprite != null) {
			sprite.enabled = Level.ActiveLevel.ActiveAircraft.Stallo;
		} else {
			renderer.enabled = Level.ActiveLevel.ActiveAircraft.Stallo;
		}
	}
}
