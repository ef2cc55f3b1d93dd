/*
 * In-game overlay: non-client players get the level controls, the time scale toggles between 1x
 * and 5x, and pause or resume goes through the input manager. A view-button press released within
 * 0.3 s calls SetViewChanged, while Update calls SetViewBase once a press is held past 0.3 s.
 * Keyboard Tab, Return and T mirror these actions.
 */
using UnityEngine;

public class MenuViewInGame : MenuView
{
    public SingleControlManager BtnView;
    /// <summary>
    /// Real time of the pending press, or 0 when none is pending.
    /// </summary>
    private float pressTime;

    public MenuViewInGame()
    {
    }

    public void AccelTime()
    {
        // Any scale other than exactly 1 or 5, such as 0, is left unchanged.
        if (Time.timeScale == 1f)
        {
            Time.timeScale = 5f;
        }
        else if (Time.timeScale == 5f)
        {
            Time.timeScale = 1f;
        }
    }

    public override void InitView()
    {
        base.InitView();
        if (!Network.isClient)
        {
            Level.ActiveLevel.Controls.SetActive(true);
        }
    }

    public void OnViewPress(bool pressed)
    {
        if (pressed)
        {
            this.pressTime = Time.realtimeSinceStartup;
        }
        else
        {
            // After a hold, Update has already set pressTime to 0, so this difference is the whole
            // time since startup and no tap fires.
            if ((Time.realtimeSinceStartup - this.pressTime) < 0.3f)
            {
                InputManager.ActiveInputManager.SetViewChanged();
            }
            this.pressTime = 0f;
        }
    }

    public void Pause()
    {
        if (!Master.Paused)
        {
            InputManager.ActiveInputManager.SetPaused();
        }
        else
        {
            InputManager.ActiveInputManager.SetResumed();
        }
    }

    private void Update()
    {
        if ((this.pressTime > 0f) && ((Time.realtimeSinceStartup - this.pressTime) > 0.3f))
        {
            this.pressTime = 0f;
            InputManager.ActiveInputManager.SetViewBase();
        }
        if (!Master.Paused && Master.InputKeyboard)
        {
            if (Input.GetKeyDown(KeyCode.Tab) && this.BtnView.gameObject.activeSelf)
            {
                InputManager.ActiveInputManager.SetViewChanged();
            }
            if (Input.GetKeyUp(KeyCode.Return))
            {
                InputManager.ActiveInputManager.SetPaused();
            }
            if (Input.GetKeyUp(KeyCode.T))
            {
                this.AccelTime();
            }
        }
    }
}
