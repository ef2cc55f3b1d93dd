/*
 * Runs the settings screen, a set of panels switched by a cross-fade, and moves values between its
 * controls and Master's settings and PlayerPrefs. InitView hides every panel, shows the one last
 * stored under LastSettings (Profile by default), and fills the sliders, pilot name and quality
 * label. Each panel button stores its target in nextPanel and starts the cross-fade, and
 * CrossFadeMiddle then swaps panels and records the choice. Home writes audio, sensitivity and
 * name back, and reinitialises quality only if the detail level changed since the view opened.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class MenuViewSettings : MenuView
{
	public List<GameObject> Panels;
	public MenuCrossFade CrossFade;
	
	public GameObject Keys;
	public UISlider SldMaster;
	public UISlider SldRadio;
	public UISlider SldMusic;
	public UISlider SldMusicVolume;
	public UISlider SldReset;
	public UISlider SldRestore;
	public UISlider SldKeys;
	public UISlider SldSensitivity;
	public UISlider SldQuality;
	public UILabel LblQuality;
	public UIInput InpPilot;
	public UILabel Title;
	public UIButton BtnAchievements;
	public UIButton BtnLeaderboards;
	public UILabel LabelResult;
	
	[HideInInspector] protected GameObject ActivePanel;
	
	private GameObject nextPanel;
	string originalQuality;

	public override void InitView()
	{
		base.InitView();		
		
		foreach (var panel in Panels)
			panel.SetActive(false);
			
		// First throws if no panel has the stored name, so every name written under LastSettings
		// must match an entry of Panels.
		ActivePanel = Panels.First(a => a.name == PlayerPrefs.GetString("LastSettings", "Profile"));
		ActivePanel.SetActive(true);
		if (Master.InputKeyboard)
		{
			// With keyboard input, the controller scheme is used, and the object under this view
			// named like the active panel receives the selection.
			UICamera.currentScheme = UICamera.ControlScheme.Controller;
			UICamera.selectedObject = Master.FindInChildrens(transform, ActivePanel.name).gameObject;
		}
		
		Keys.SetActive(Master.InputKeyboard);
		
		SldMaster.value = Master.SoundOn ? 1 : 0;
		SldRadio.value = Master.AudioRadioEnabled ? 1 : 0;
		SldMusic.value = Master.MusicEnabled ? 1 : 0;
		SldMusicVolume.value = Master.MusicVolume;
		SldSensitivity.value = Master.Sensitivity;
		// The Keys, Reset and Restore sliders start at 0 each time; their handlers act only when a
		// slider sits at exactly 1.
		SldKeys.value = 0;
		InpPilot.value = Master.Username;
		SldReset.value = 0;
		SldRestore.value = 0;
		// originalQuality keeps the level read at open so Home can tell whether it changed; an
		// unrecognised stored string leaves the slider where it was.
		originalQuality = PlayerPrefs.GetString("DetailLevel", "Details Low");
		switch (originalQuality)
		{
			case "Details Low":
				SldQuality.value = 0;
				break;			
			case "Details Medium":
				SldQuality.value = .5f;
				break;
			case "Details Full":
				SldQuality.value = 1f;
				break;
		}
		LblQuality.text = PlayerPrefs.GetString("DetailLevel", "Details Low");
	
		Title.text = string.Format("{0} {1}\n\n[888888]({2})", Master.ProductName, Master.Version, DynamicBuildCode.BuildCode.Trim());
		LabelResult.text = string.Format(Localization.Get("ProfileStat"), PlayBox.GetMedalDescription(), PlayBox.GetTotalStars());
	}

	public void Home()
	{
		SaveAudioSettings();
		Master.Sensitivity = SldSensitivity.value;
		Master.Username = InpPilot.value;
		if (originalQuality != PlayerPrefs.GetString("DetailLevel", "Details Low")) QualitySet.Init();
		MenuMaster.instance.LoadView("Home");
	}

	public void System()
	{
		nextPanel = Panels.First(a => a.name == "System");
		CrossFade.CrossFade();
	}
	
	public void Profile()
	{
		nextPanel = Panels.First(a => a.name == "Profile");
		CrossFade.CrossFade();
	}
	
	public void Achievements()
	{
		if (PlayGameServices.isSignedIn())
			PlayGameServices.showAchievements();
		else
			PlayGameServices.authenticate();
	}
	
	public void Leaderboards()
	{
		if (PlayGameServices.isSignedIn())
			PlayGameServices.showLeaderboards();
		else
			PlayGameServices.authenticate();
	}

	public void Controls()
	{
		nextPanel = Panels.First(a => a.name == "Controls");
		CrossFade.CrossFade();
	}
	
	public void Audio()
	{
		nextPanel = Panels.First(a => a.name == "Audio");
		CrossFade.CrossFade();
	}
	
	public void Info()
	{
		nextPanel = Panels.First(a => a.name == "Info");
		CrossFade.CrossFade();
	}
	
	public void QualityChanged()
	{
		// The slider snaps to three levels: value times 2, rounded, so 0.3 gives 0.6, rounds to 1
		// and selects Details Medium.
		switch (Mathf.RoundToInt(SldQuality.value * 2))
		{
			case 0:
				PlayerPrefs.SetString("DetailLevel", "Details Low");
				break;
			case 1:
				PlayerPrefs.SetString("DetailLevel", "Details Medium");
				break;
			case 2:
				PlayerPrefs.SetString("DetailLevel", "Details Full");
				break;
		}
		LblQuality.text = PlayerPrefs.GetString("DetailLevel", "Details Low");
	}
	
	/// <summary>
	/// Swaps the visible panel for nextPanel, so a panel method must have set nextPanel before this
	/// runs; the current panel is hidden only if one is set.
	/// </summary>
	void CrossFadeMiddle()
	{
		if (ActivePanel != null) ActivePanel.SetActive(false);
		ActivePanel = nextPanel;
		ActivePanel.SetActive(true);
		PlayerPrefs.SetString("LastSettings", ActivePanel.name);
	}
	
	public void SaveAudioSettings()
	{
		// Switches count as on only at exactly 1; the radio setting is also saved to PlayerPrefs
		// as the slider value's text.
		Master.SoundOn = SldMaster.value == 1;
		Master.MusicEnabled = SldMusic.value == 1;
		Master.MusicVolume = SldMusicVolume.value;
		Master.AudioRadioEnabled = SldRadio.value == 1;
		PlayerPrefs.SetString("AudioRadioEnabled", SldRadio.value.ToString());
	}
	
	public void Reset()
	{
		if (SldReset.value == 1) MenuMaster.instance.LoadView("Reset");
	}

	public void Restore()
	{
		if (SldRestore.value == 1) StoreManager.instance.Restore();
	}

	public void SetupKeys()
	{
		if (SldKeys.value == 1) MenuMaster.instance.LoadView("Keys");
	}
	
	public void Rate()
	{
		 Application.OpenURL(Master.MarketUrl);
	}
	
	public void Web()
	{
		 Application.OpenURL("http://www.cyvavan.com");
	}
	
	public void Video()
	{
		Application.OpenURL("http://www.youtube.com/user/CYVAVAN/videos");
	}
}
