/*
 * Shows the end-of-level result screen and handles its buttons. After InitView resets the timer,
 * Update waits four seconds, calls activate, fades the summary panel in over the next second, then
 * stops itself and may request an interstitial ad. activate fills the labels from
 * Master.SelectedPlayBox in one of three layouts: challenge, mission or free flight. Home,
 * Restart, Next and Replay each do nothing while Master.RemoteControlled is set.
 */
using UnityEngine;

public class MenuViewWin : MenuView {
	public GameObject SummaryGo;
	public UIPanel SummaryPanel;
	
	public GameObject MissionResult;
	public GameObject ChallengeResult;
	
	public UIButton BtnNext;
	public ChallengerResultManager challengerResultManager;
	
	public UILabel levelType;
	public UILabel levelNumber;
	public UILabelWriter challengerTitle;
	public UILabelWriter challengerResultDesc;
	public UILabelWriter challengerResult;
	public UILabelWriter totalStars;
	
	public UILabel missionTitle;
	public UILabel missionBoxTitle;
	public UILabel missionDescription;
	
	/// <summary>
	/// Seconds since InitView; Update uses it to drive the delayed fade-in.
	/// </summary>
	protected float timeElapsed;
	/// <summary>
	/// Once set, Update stops calling activate.
	/// </summary>
	protected bool activated = false;
	
	public override void InitView() {
		base.InitView();
		
		Time.timeScale = 1;
		timeElapsed = 0;
		
		// Next stays disabled when the selected box has no following box ID, whether null or
		// empty.
		if(string.IsNullOrEmpty(Master.SelectedPlayBox.nextID)) {
			BtnNext.isEnabled = false;
		} else {
			BtnNext.isEnabled = true;
		}
		
		// If the summary is already showing, it is made fully visible at once and Update is turned
		// off, which skips the delay and the fade.
		if(SummaryGo.activeSelf) {
			SummaryPanel.alpha = 1;
			enabled = false;
		}
	}
	
	void Update () {
		
		if(timeElapsed < 4) {
			timeElapsed += Time.deltaTime;
		} else if(timeElapsed < 5) {
			if(!activated) {
				activate();
			}
			timeElapsed += Time.deltaTime;
			// Alpha rises from 0 to 1 across the fifth second; for example, timeElapsed 4.5 gives
			// alpha 0.5.
			SummaryPanel.alpha = Mathf.Min(1, timeElapsed - 4);
		} else {
			SummaryPanel.alpha = 1;
			enabled = false;
			
			GameObject iad = GameObject.Find("iAD");
			if(iad != null && Master.Ads) {
				iad.GetComponent<iAD>().LoadInterstitial();
			}
		}
		
	}
	
	/// <summary>
	/// Returns early when the summary is already active, so the labels are filled only once.
	/// </summary>
	private void activate() {
		
		if(SummaryGo.activeSelf) {
			
			return;
			
		}
		
		activated = true;
		
		SummaryGo.SetActive(true);
		SummaryPanel.gameObject.SetActive(true);
		
		if(Master.SelectedPlayBox.playBoxType == PlayBox.PlayBoxType.Challenge) {
			ChallengeResult.SetActive(true);
			MissionResult.SetActive(false);
			
			
			// title is built from the parameterless medal checks and title2 from the checks
			// against the current score, so the two can name different medals.
			string title = "challenge_result_";
			
			if(Master.SelectedPlayBox.hasGold()) {
				title += "gold";
			} else if(Master.SelectedPlayBox.hasSilver()) {
				title += "silver";
			} else if(Master.SelectedPlayBox.hasBronze()) {
				title += "bronze";
			} else {
				title += "fail";
			}
			
			string title2 = "challenge_result_";
			
			if(Master.SelectedPlayBox.hasGold(Master.SelectedPlayBox.score)) {
				title2 += "gold_title";
			} else if(Master.SelectedPlayBox.hasSilver(Master.SelectedPlayBox.score)) {
				title2 += "silver_title";
			} else if(Master.SelectedPlayBox.hasBronze(Master.SelectedPlayBox.score)) {
				title2 += "bronze_title";
			} else {
				title2 += "fail_title";
			}
			
			// Example: a record of 0 gives a title ending "_first". A score that compareValue
			// ranks above the record adds "_newrecord" to both keys. Any other score adds
			// "_norecord" to title only.
			if(Master.SelectedPlayBox.record == 0) {
				title += "_first";
			} else if(Master.SelectedPlayBox.compareValue(Master.SelectedPlayBox.score, Master.SelectedPlayBox.record) > 0) {
				title += "_newrecord";
				title2 += "_newrecord";
			} else {
				title += "_norecord";
			}
			
			challengerTitle.setText(Master.SelectedPlayBox.TitleAndNumber, true);
			challengerResult.setText(Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.score) + "\n" + Localization.Get(title2), true);
			challengerResultDesc.setText(Localization.Get(title) + getNewThrophyString(), true);
			challengerResultManager.init(Master.SelectedPlayBox, true);
			
			// The record is reloaded only after the texts above are built, so they use the record
			// as it was before reloading.
			Master.SelectedPlayBox.LoadRecord();
			
			totalStars.setText(string.Format("{0}/{1}",PlayBox.GetTotalStars(),360), true);	
			
		} else if(Master.SelectedPlayBox.playBoxType == PlayBox.PlayBoxType.Mission) {
			// Missions reuse the challenge result layout, not MissionResult.
			ChallengeResult.SetActive(true);
			MissionResult.SetActive(false);
			
			string stats = string.Empty;
			
			challengerTitle.setText(Master.SelectedPlayBox.TitleAndNumber, true);
			challengerResult.setText(Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.score) + "\n" + Localization.Get("mission_result_success"), true);
			challengerResultManager.init(Master.SelectedPlayBox, true);
			
			Master.SelectedPlayBox.LoadRecord();
			
			// The stored difficulty defaults to 0. Easy and medium append the relay-score text,
			// hard does not, and any other value leaves stats empty.
			switch(PlayerPrefs.GetInt("Difficulty", 0)) {
				case 0: // easy
					stats = string.Format(
						Localization.Get("mission_stats"), 
						Localization.Get("EASY"),
						Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.score),
						Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.record),
						Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.gold)
					) + Localization.Get("mission_relayscore");
					break;
				case 1: // medium
					stats = string.Format(
						Localization.Get("mission_stats"), 
						Localization.Get("MEDIUM"),
						Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.score),
						Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.record),
						Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.gold)
					) + Localization.Get("mission_relayscore");
					break;
				case 2: // hard
					stats = string.Format(
						Localization.Get("mission_stats"), 
						Localization.Get("HARD"),
						Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.score),
						Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.record),
						Master.SelectedPlayBox.formatValue(Master.SelectedPlayBox.gold)
					);
					break;
			}
			
			challengerResultDesc.setText(stats + getNewThrophyString(), true);
			
			missionTitle.text = Localization.Get("mission_result_success");
			
			totalStars.setText(string.Format("{0}/{1}",PlayBox.GetTotalStars(),360), true);	
			
		} else {
			ChallengeResult.SetActive(false);
			MissionResult.SetActive(true);
			
			missionTitle.text = Localization.Get("mission_result_success");
			
			levelType.text = "FREE FLIGHT";
			// "{0:00}" pads to two digits, so index 7 shows as "07".
			levelNumber.text = string.Format("{0:00}", Master.SelectedPlayBox.index);
			
			missionBoxTitle.text = "DEBRIEFING - FREE FLIGHT";
			missionDescription.text = Master.SelectedPlayBox.BoxDescription;
		}
	}
	
	public string getNewThrophyString() {
		// Adds the trophy text only when the active level has unlocked at least one achievement.
		if(Level.ActiveLevel.AchievementsUnlocked.Count > 0) {
			return string.Format(Localization.Get("result_newtrophy"), 
				PlayBox.GetMedalDescription()
			);
		} else {
			return string.Empty;
		}
	}
	
	public void Home() {
		if(Master.RemoteControlled) return;
		
        Master.ActiveMenu = "Campaign";
        Master.SelectedPlayBox = null;
        MenuMaster.PlaySceneLevel("menu");
	}
	
	public void Restart() {
		if(Master.RemoteControlled) return;
		
		Time.timeScale = 1;
		InputManager.ActiveInputManager.SetCalibration();
        MenuMaster.PlaySceneLevel(Application.loadedLevelName);
	}
	
	public void Next() {
		if(Master.RemoteControlled) return;
		
		Time.timeScale = 1;
        Level.ActiveLevel.LoadNextLevel();
	}
	
	public void Replay() {
		if(Master.RemoteControlled) return;
		
		// Fills and shows the summary first, in case Replay is pressed before the delayed fade has
		// run.
		activate();
		SummaryPanel.alpha = 1;
		
        MenuMaster.instance.LoadView("Replay");
	}
}
