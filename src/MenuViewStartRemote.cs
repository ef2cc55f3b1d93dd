/*
 * Start screen for remote play. StartLevel calibrates and resumes input only on its first call,
 * guarded by started. endblur stores the background as Master.LoadingTexture, which the remote
 * pause view shows.
 */
using UnityEngine;

public class MenuViewStartRemote : MenuView
{
	public UITexture Background;

	private bool started = false;

	public override void InitView()
	{
		base.InitView();
	}

	private void endblur()
	{
		Master.LoadingTexture = Background.mainTexture;
	}

	public void StartLevel()
	{
		if (!started)
		{
			started = true;	
			InputManager.ActiveInputManager.SetCalibration();
			InputManager.ActiveInputManager.SetResumed();
		}
	}
}
