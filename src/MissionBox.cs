/*
 * Drives one selectable entry in the level list, built from a PlayBox. Init fills the labels,
 * locks or unlocks the button and shows the medal sprites for that entry. Play then stores its box
 * as Master.SelectedPlayBox, which the result screen later reads, and opens the intro message.
 */
using UnityEngine;

public class MissionBox : BaseBox {
	public UILabel LblTitle;
	public UILabel LblDescription;
	
	public UILabel LblScore;
	public UILabel LblNumber;
	
	public UISprite SprLocked;
	public UISprite SprBronze;
	public UISprite SprSilver;
	public UISprite SprGold;
	
	public UILabel LblOnline;
	
	protected PlayBox playBox;
	
	public void Init(PlayBox _playBox) {
		playBox = _playBox;
		
		LblNumber.text = string.Format("{0:00}", playBox.index);
		LblTitle.text = playBox.ButtonTitle;
		LblDescription.text = playBox.ButtonDescription;
		
		LblOnline.enabled = playBox.isOnline;
		
		// A locked box also disables the first UIButton among its children, so it cannot be
		// played.
		if(playBox.locked) {
			SprLocked.enabled = true;
			GetComponentInChildren<UIButton>().isEnabled = false;
		} else {
			SprLocked.enabled = false;
			GetComponentInChildren<UIButton>().isEnabled = true;
		}
		
		// Locked boxes hide every medal and the score, whatever their type.
		if(playBox.locked) {
			SprBronze.enabled = false;
			SprSilver.enabled = false;
			SprGold.enabled = false;
			
			LblScore.text = string.Empty;
		} else if(playBox.playBoxType == PlayBox.PlayBoxType.Challenge) {
			SprBronze.enabled = true;
			SprSilver.enabled = true;
			SprGold.enabled = true;
			
			// An earned medal is drawn fully opaque; an unearned one is drawn at 0.33 alpha as a
			// faint outline of what can be won.
			SprBronze.color = playBox.hasBronze() ? new Color(1,1,1,1) : new Color(1,1,1,0.33f);
			SprSilver.color = playBox.hasSilver() ? new Color(1,1,1,1) : new Color(1,1,1,0.33f);
			SprGold.color = playBox.hasGold() ? new Color(1,1,1,1) : new Color(1,1,1,0.33f);
			
			LblScore.text = string.Empty;
			
		} else if(playBox.playBoxType == PlayBox.PlayBoxType.Mission) {
			SprBronze.enabled = true;
			SprSilver.enabled = true;
			SprGold.enabled = true;
			
			SprBronze.color = playBox.hasBronze() ? new Color(1,1,1,1) : new Color(1,1,1,0.33f);
			SprSilver.color = playBox.hasSilver() ? new Color(1,1,1,1) : new Color(1,1,1,0.33f);
			SprGold.color = playBox.hasGold() ? new Color(1,1,1,1) : new Color(1,1,1,0.33f);
			
			// Only missions show the stored record on the box.
			LblScore.text = playBox.formatValue(playBox.record);
			
		} else {
			
			// Any other box type, such as free flight, shows no medals and no score.
			SprBronze.enabled = false;
			SprSilver.enabled = false;
			SprGold.enabled = false;
			
			LblScore.text = string.Empty;
			
		}
	}
	
	public void Play() {
		Master.SelectedPlayBox = playBox;
		
		MenuMaster.instance.IntroMessage.GetComponent<IntroMessage>().LoadIntroMessage();
	}
}
