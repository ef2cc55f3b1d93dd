/*
 * Exit confirmation view, where Back goes to the "Home" view through MenuMaster and Exit quits the
 * application.
 */
using UnityEngine;

public class MenuViewExit : MenuView
{
    public MenuViewExit()
    {
    }

    public void Back()
    {
        MenuMaster.instance.LoadView("Home");
    }

    public void Exit()
    {
        Application.Quit();
    }
}
