/*
 * Pause view for a remote-controlled session. It shows Master.LoadingTexture as the background and
 * lets the player resume, recalibrate and resume, exit the network client, or restart. In
 * "LandingCompetition" levels, restart is enabled only during the first 10 seconds of level time,
 * and it loads a random scenario with a random aircraft instead of reloading the current scene.
 */
using UnityEngine;

public class MenuViewPauseRemote : MenuView
{	
	public UIButton GoRestart;
	public UITexture Background;

	public override void InitView()
	{
		base.InitView();

		Background.mainTexture = Master.LoadingTexture;

		// Example: in a competition level at LevelTime 12 the button is disabled; at LevelTime 8
		// it is enabled. Other levels always allow it.
		GoRestart.isEnabled = !Master.SelectedPlayBox.levelName.Contains("LandingCompetition") || StateManager.ActiveStateManager.LevelTime < 10f;
	}

	public void Resume()
	{
		InputManager.ActiveInputManager.SetResumed();
	}
	
	public void Exit()
	{
		NetworkManager.ActiveNetworkManager.EndClient();
	}
	
	public void Restart()
	{
		Time.timeScale = 1f;

        if (Master.SelectedPlayBox.levelName.Contains("LandingCompetition"))
        {
            ScenarioItem[] Scenarios = Master.ScenariosAvailable.ToArray();

            Master.Aircraft = Master.GetRandomAircraft();
            // Integer Random.Range excludes its upper bound, so the index covers every scenario.
            // An empty list leaves no valid index.
            Master.SelectedPlayBox.sceneName = Scenarios[Random.Range(0, Scenarios.Length)].Scene;

            MenuMaster.PlaySceneLevel(Master.SelectedPlayBox.sceneName);
        }
        else
        {
            Application.LoadLevel(Application.loadedLevelName);
        }
	}

	public void Calibrate()
	{
		InputManager.ActiveInputManager.SetCalibration();
		// Calibration is set before resuming so play continues with the new reference.
		Resume();
	}
}
