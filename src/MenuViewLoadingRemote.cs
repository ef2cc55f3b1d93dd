/*
 * Remote-play loading screen that shows Master.LoadingTexture as its background on init.
 */
using UnityEngine;

public class MenuViewLoadingRemote : MenuView
{
    public UITexture Background;

    public MenuViewLoadingRemote()
    {
    }

    public override void InitView()
    {
        base.InitView();
        this.Background.mainTexture = Master.LoadingTexture;
    }
}
