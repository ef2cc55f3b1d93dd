/*
 * Hosts the network session that a remote device connects to. InitView starts the server unless
 * this device is already a remote-controlled server, and Back closes it. Update rewrites the help
 * text every frame, adding the client's IP address once Master.RemoteControlled is set.
 */
using UnityEngine;

public class MenuViewServer : MenuView
{
	public UILabel LblText;

	public override void InitView()
	{
		base.InitView();

		// Skips restarting when a session is already running with a connected remote.
		if (!(Master.RemoteControlled && Network.isServer))
		{
			NetworkManager.ActiveNetworkManager.StartServer();
		}

		LblText.text = string.Format(Localization.Get("serverhelp"), Network.player.ipAddress) + "\n\n" + Localization.Get("networkhelp");
	}

	public void Back()
	{
		NetworkManager.ActiveNetworkManager.CloseServer();
		
		MenuMaster.instance.LoadView("Settings");
    }

	private void Update()
	{
		if (Master.RemoteControlled)
		{
			LblText.text = string.Format(Localization.Get("serverhelp"), Network.player.ipAddress) + "\n\n" + string.Format(Localization.Get("networkhelp2"), NetworkManager.ActiveNetworkManager.clientPlayer.ipAddress);
		}
		else
		{
			LblText.text = string.Format(Localization.Get("serverhelp"), Network.player.ipAddress) + "\n\n" + Localization.Get("networkhelp");
		}
    }
}
