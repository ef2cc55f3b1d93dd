/// <summary>
/// Key bindings view whose Home action returns to the "Settings" view.
/// </summary>
public class MenuViewKeys : MenuView
{
    public MenuViewKeys()
    {
    }

    public void Home()
    {
        MenuMaster.instance.LoadView("Settings");
    }
}
