/*
 * Intro splash screen: InitView creates the Master, resets the time scale, sets the sleep timeout
 * and initialises quality settings. Update fades the panel while the attached audio plays and
 * loads "menu" once it stops.
 */
using UnityEngine;

public class MenuViewIntro : MenuView
{
    /// <summary>
    /// Panel alpha falls by elapsed seconds, so from 3.5 it only drops below 1 after 2.5 s.
    /// </summary>
    protected float al = 3.5f;

    public MenuViewIntro()
    {
    }

    public override void InitView()
    {
        new Master();
        base.InitView();
        Time.timeScale = 1f;
        Screen.sleepTimeout = -2;
        QualitySet.Init();
    }

    private void Update()
    {
        if (!base.transform.audio.isPlaying)
        {
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
            Handheld.StartActivityIndicator();
            Application.LoadLevel("menu");
        }
        else
        {
            this.al -= Time.deltaTime;
            base.GetComponent<UIPanel>().alpha = this.al;
        }
    }
}
