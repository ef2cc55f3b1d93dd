/*
 * While playing, unpaused and with a level, sets the health sprite's fill to Health over
 * InitialHealth, e.g. 30 of 120 gives 0.25.
 */
using UnityEngine;

public class GUI_Health_NGUI : GUI_UpdateEvery
{
    public UISprite HealthSprite;

    protected override void UpdateEvery()
    {
        if (Master.GameState == eGameState.PLAYING && !Master.Paused)
        {
            if (Level.ActiveLevel != null)
            {
                HealthSprite.fillAmount = Level.ActiveLevel.ActiveAircraft.Health / (float)Level.ActiveLevel.ActiveAircraft.InitialHealth;
            }
        }
    }
}
