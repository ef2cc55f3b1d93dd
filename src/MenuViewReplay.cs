/*
 * Replay screen shown after a run. InitView sets Master.Replay and starts replay slot 0, and the
 * numbered click handlers start slots 0 to 4 in the same way. Back stops playback, clears the
 * flag, sets time scale to 0 and returns to the Win or End view according to Master.GameState.
 * Each frame, except on network clients, Update moves a thumb along the screen width in proportion
 * to replay progress.
 */
using UnityEngine;

public class MenuViewReplay : MenuView
{
    public UILabel CameraTitle;
    
    public Transform ThumbReplay;
    
	public GameObject BtnRecStart;
	public GameObject BtnRecStop;

	private bool recording = false;
	private UIRoot mRoot;

	public override void InitView()
	{	
		base.InitView();

		// Root is needed by Update to convert screen size into local units.
		mRoot = NGUITools.FindInParents<UIRoot>(this.gameObject);
	
		recording = false;
		BtnRecStart.SetActive(false);
		BtnRecStop.SetActive(false);
		
		Master.Replay = true;

		Level.ActiveLevel.InitReplay(0);
		Level.ActiveLevel.StartReplay();
	}

	public void Back()
	{
		Level.ActiveLevel.StopReplay();
		
		Master.Replay = false;
	
		// Time is frozen before the result view loads.
		Time.timeScale = 0f;

        if (Master.GameState == eGameState.WIN)
        {
            MenuMaster.instance.LoadView("Win");
        }
        else
        {
            MenuMaster.instance.LoadView("End");
        }
    }
	
	public void Restart()
	{
		Level.ActiveLevel.InitReplay(0);
		Level.ActiveLevel.StartReplay();
	}
	
	public void PlayPause()
	{
		Level.ActiveLevel.PlayPauseReplay();
	}
	
	public void View()
	{
		Level.ActiveLevel.NextReplayCamera();
	}
		
    public void replay_play1Click()
    {
		Level.ActiveLevel.InitReplay(0);
		Level.ActiveLevel.StartReplay();
    }
    
    public void replay_play2Click()
    {
		Level.ActiveLevel.InitReplay(1);
		Level.ActiveLevel.StartReplay();
    }
    
    public void replay_play3Click()
    {
		Level.ActiveLevel.InitReplay(2);
		Level.ActiveLevel.StartReplay();
    }
    
    public void replay_play4Click()
    {
		Level.ActiveLevel.InitReplay(3);
		Level.ActiveLevel.StartReplay();
    }
    
    public void replay_play5Click()
    {
		Level.ActiveLevel.InitReplay(4);
		Level.ActiveLevel.StartReplay();
    }
    
    void Update()
    {
        if(!Network.isClient)
        {
            // Screen width in UIRoot local units: 2 over the root's x scale, times the aspect
            // ratio. With scale 0.0025 on a 1920×1080 screen this is 800 × 1.78 ≈ 1422.
            float width = ((1.0f / mRoot.transform.localScale.x) * 2f) * Screen.width / Screen.height;
            
            float val = (float)((Level_Replay)Level.ActiveLevel).replayIndex / (float)((Level_Replay)Level.ActiveLevel).ReplayFrameCount;
               
            // The thumb runs from -width/2+24 at the first frame to width/2-24 when replayIndex
            // reaches ReplayFrameCount, leaving a 24-unit margin at each end.
            ThumbReplay.localPosition = new Vector3(-width / 2 + 24 + (width - 48) * val, ThumbReplay.localPosition.y, ThumbReplay.localPosition.z);
        }
    }
    
	public void RecStart()
	{}
	
	public void RecStop()
	{}
}
