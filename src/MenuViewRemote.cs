/*
 * Connects this device as a network client and waits for a server. InitView starts the client and
 * shows a search message with the local IP address. Update polls ServerIP, and the first time it
 * is non-empty it shows the connected message and opens Home after one second. The connected flag
 * limits this to once per InitView.
 */
using UnityEngine;

public class MenuViewRemote : MenuView
{
	public UILabel LblText;

	private bool connected = false;

	public override void InitView()
    {
		base.InitView();

		connected = false;

		NetworkManager.ActiveNetworkManager.StartClient();

		LblText.text = string.Format(Localization.Get("serversearch"), Network.player.ipAddress) + "\n\n" + Localization.Get("networkhelp");
	}

	public void Back()
	{
		// Client is stopped before leaving so the search does not keep running in the Settings
		// view.
		NetworkManager.ActiveNetworkManager.StopClient();

		MenuMaster.instance.LoadView("Settings");
    }

	private void Update()
	{
		if (!string.IsNullOrEmpty(NetworkManager.ActiveNetworkManager.ServerIP) && !connected)
		{
			connected = true;

			LblText.text = string.Format(Localization.Get("connectedto"), NetworkManager.ActiveNetworkManager.ServerIP);

			Invoke("Home", 1f);
		}
	}

	public void Home()
	{
		MenuMaster.instance.LoadView("Home");
	}
}
