using UnityEngine;

// Controllo di gioco: sa se e' premuto, puo' essere evidenziato nei tutorial e, per gli
// interruttori, tiene lo stato acceso/spento e lo notifica con OnSwitch
public class SingleControlManager : MonoBehaviour {
	public bool isCurrentlyPressed;			// Tenuto premuto adesso?
	public bool ForceShow;					// Tenuto in evidenza mentre l'azione e' in corso
	public bool Evidenced;					// Evidenziato dal tutorial?
	public string EvidenceVerb = string.Empty;	// Azione suggerita dal tutorial (tocca, scorri...)
	public UILabel EvidenceLabel;			// Etichetta del suggerimento
	public string SpriteOn = "switch_on";
	public string SpriteOff = "switch_off";
	[HideInInspector] public bool Inizialized;	// Start gia' eseguito?
	protected UISprite sprite;
	bool isChecked;

	// I controlli non rispondono in pausa e fuori dal gioco
	public bool ControlsDisabled {
		get { return Master.Paused || Master.GameState != eGameState.PLAYING; }
	}

	// Stato dell'interruttore, mostrato dallo sprite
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
		EvidenceVerb = verb;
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

	// Gli interruttori cambiano stato al tocco e lo notificano ai componenti dell'oggetto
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
