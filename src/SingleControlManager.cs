using UnityEngine;

// A game control: knows whether it is pressed, can be highlighted in the tutorials and, for
// switches, keeps the on/off state and reports it with OnSwitch
public class SingleControlManager : MonoBehaviour {
	public bool isCurrentlyPressed;			// Tenuto premuto adesso?
	public bool ForceShow;					// Tenuto in evidenza mentre l'azione e' in corso
	public bool Evidenced;					// Evidenziato dal tutorial?
	public UILabel EvidenceLabel;			// Etichetta del suggerimento
	public string SpriteOn = "switch_on";
	public string SpriteOff = "switch_off";
	[HideInInspector] public bool Inizialized;	// Start gia' eseguito?
	protected UISprite sprite;
	bool isChecked;

	// The controls do not answer in pause and outside the game
	public bool ControlsDisabled {
		get { return Master.Paused || Master.GameState != eGameState.PLAYING; }
	}

	// The switch's state, shown by the sprite
	public bool Checked {
		get { return isChecked; }
		set {
			isChecked = value;
			Refresh();
		}
	}

	protected virtual void Awake() {
		sprite = GetComponent<UISprite>();
	}

	protected virtual void Start() {
		Inizialized = true;
		Refresh();
	}

	protected virtual void Refresh() {
		if (sprite != null)
			sprite.alpha = Evidenced || ForceShow || isCurrentlyPressed ? 1f : 0.8f;
	}

	public virtual void OnPress(bool pressed) {
		isCurrentlyPressed = pressed;
		Refresh();
	}

	public void Evidence(string verb) {
		Evidenced = true;
		if (EvidenceLabel != null) {
			EvidenceLabel.text = verb;
			EvidenceLabel.gameObject.SetActive(true);
		}
		Refresh();
	}

	public void StopEvidence() {
		Evidenced = false;
		if (EvidenceLabel != null)
			EvidenceLabel.gameObject.SetActive(false);
		Refresh();
	}

	// Switches change state at a touch and report it to the object's components
	protected void Switch() {
		if (ControlsDisabled)
			return;
		Checked = !Checked;
		SendMessage("OnSwitch", Checked, SendMessageOptions.DontRequireReceiver);
	}
	
	protected void ShowChecked() {
		if (sprite != null)
			sprite.spriteName = Checked ? SpriteOn : SpriteOff;
	}
}
