/*
 * Remote replay controls: each button only forwards its action to the network manager's server
 * replay call and keeps no replay state here.
 */
using UnityEngine;

public class MenuViewReplayRemote : MenuView
{
	public override void InitView()
	{
		base.InitView();
	}

	public void Back()
	{
		NetworkManager.ActiveNetworkManager.ReplayBackServer();
    }
	
	public void Restart()
	{
		NetworkManager.ActiveNetworkManager.ReplayRestartServer();
    }
	
	public void PlayPause()
	{
		NetworkManager.ActiveNetworkManager.ReplayPlayPauseServer();
    }

	public void View()
	{
		NetworkManager.ActiveNetworkManager.ReplayViewServer();
    }
}
