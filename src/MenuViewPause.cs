/*
 * Runs the pause screen. On opening, it stops the level's on-screen message and hides the in-game
 * controls. It then lists each level step that has a briefing message as a row in Grid, with a
 * checked box for accomplished steps, or shows the level's briefing text when no step has one.
 * Rows are made from the Menu/Step resource and destroyed on close. Each button handler returns at
 * once while Master.RemoteControlled is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuViewPause : MenuView {
	public UILabel LblDescription;
	public UILabel LblText;
	public Transform Grid;
	public UITexture Background;
	
	public override void  InitView()
	{
		base.InitView();
		LblDescription.text = Master.SelectedPlayBox.BoxTitle;
		Level.ActiveLevel.GUIMessage.Stop();
		Level.ActiveLevel.Controls.SetActive(false);
		// The first pass only chooses between the step list and the plain briefing text, stopping
		// at the first step whose briefing is non-empty.
		var hasSteps = false;
		foreach (var step in Level.ActiveLevel.Steps)
		{
			if (string.IsNullOrEmpty(step.MessageBriefing)) continue;
			hasSteps = true;
			break;
		}
		if (hasSteps)
		{
			foreach (var step in Level.ActiveLevel.Steps)
			{
				if (string.IsNullOrEmpty(step.MessageBriefing)) continue;
				var row = Instantiate(Resources.Load("Menu/Step")) as GameObject;
				row.transform.parent = Grid;
				row.transform.localScale = Vector3.one;
				row.GetComponentInChildren<UILabel>().text = step.MessageBriefing;
				if (step.Accomplished)
					row.GetComponentInChildren<UISprite>().spriteName = "briefing_check_box_on";
			}
			// Reposition lays the rows out once all of them have been parented to Grid.
			Grid.GetComponent<UIGrid>().Reposition();
		}
		else
		{
			LblText.text = Level.ActiveLevel.BriefingText;
		}
	}

	public override void CloseView()
	{
		var children = new List<Transform>();
		// Children are copied to a list first, so the destroy loop does not walk Grid's children
		// while they are being removed.
		foreach (Transform child in Grid) children.Add(child);
		foreach( var child in children) NGUITools.Destroy(child.gameObject);
		base.CloseView();
	}
	
	void endblur()
	{
		Master.LoadingTexture = Background.mainTexture;
	}

	public void Resume()
	{
		if (Master.RemoteControlled) return;
		InputManager.ActiveInputManager.SetResumed();
	}

	public void Info()
	{
		if (Master.RemoteControlled) return;
		MenuViewInfo.currentPage = 1;
		MenuViewInfo.resumeImmediate = false;
		MenuMaster.instance.LoadViewImmediate("Info"); 
	}
	
	public void Map()
	{
		if (Master.RemoteControlled) return;
		MenuMaster.instance.LoadViewImmediate("Map");
	}
		
	public void Exit()
	{
		if (Master.RemoteControlled) return;
		Master.Paused = false;
		Time.timeScale = 1f;
		// Leaving during a free-flight step counts as a win with that step marked accomplished;
		// any other step ends in game over, after pause and time scale are cleared.
		var freeflight = Level.ActiveLevel.CurrentStep as LevelStep_FreeFlight;
		if (freeflight != null)
		{
			freeflight.Accomplished = true;
			Level.ActiveLevel.Win();
		}
		else
		{
			Level.ActiveLevel.GameOver();
		}
	}
	
	public void Restart()
	{
		if (Master.RemoteControlled) return;
		Time.timeScale = 1f;
		InputManager.ActiveInputManager.SetCalibration();
		MenuMaster.PlaySceneLevel(Application.loadedLevelName);
	}
	
	public void Calibrate()
	{
		if (Master.RemoteControlled) return;
		InputManager.ActiveInputManager.SetCalibration();
		Resume ();
	}
}
