/*
 * Handles the end-of-match screen for network play. The background is the shared loading texture.
 * Home returns to the network menu scene and Replay goes through the network manager. Restart
 * reloads the current level, or for a landing competition picks a random aircraft and a random
 * available scenario.
 */
using System;
using UnityEngine;

public class MenuViewEndRemote : MenuView
{
    public UITexture Background;

    public MenuViewEndRemote()
    {
    }

    public override void InitView()
    {
        base.InitView();
        this.Background.mainTexture = Master.LoadingTexture;
    }

    public void Home()
    {
        NetworkManager.ActiveNetworkManager.LoadNetworkMenuServer();
        Master.ActiveMenu = string.Empty;
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        // The platform activity indicator is shown while the "menu" scene loads.
        Handheld.StartActivityIndicator();
        Application.LoadLevel("menu");
    }

    public void Replay()
    {
        NetworkManager.ActiveNetworkManager.LoadReplayServer();
    }

    public void Restart()
    {
        // Restart must run at normal speed, while the in-game view can leave the time scale at 5.
        Time.timeScale = 1f;
        if (Master.SelectedPlayBox.levelName.Contains("LandingCompetition"))
        {
            ScenarioItem[] scenarios = Master.ScenariosAvailable.ToArray();
            Master.Aircraft = Master.GetRandomAircraft();
            // The integer Random.Range excludes its upper bound, so the index runs from 0 to
            // Length-1.
            Master.SelectedPlayBox.sceneName = scenarios[UnityEngine.Random.Range(0, scenarios.Length)].Scene;
            MenuMaster.PlaySceneLevel(Master.SelectedPlayBox.sceneName);
        }
        else
        {
            Application.LoadLevel(Application.loadedLevelName);
        }
    }
}
