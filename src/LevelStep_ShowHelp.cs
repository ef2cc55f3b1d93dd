using UnityEngine;

/// <summary>
/// Pauses the game on the Info view's help pages FirstPage to LastPage; the step completes once
/// the game is resumed.
/// </summary>
public class LevelStep_ShowHelp : LevelStep
{
    public int FirstPage;
    public int LastPage;

    public LevelStep_ShowHelp(int firstPage, int lastPage)
    {
        FirstPage = firstPage;
        LastPage = lastPage;
    }

    public override void Init()
    {
        base.Init();
        // As Level1_Mission01 does at the start: pause, then the pages; closing the last page
        // resumes the game at once.
        InputManager.ActiveInputManager.SetPaused();
        MenuViewInfo.currentPage = FirstPage;
        MenuViewInfo.lastPage = LastPage;
        MenuViewInfo.resumeImmediate = true;
        MenuMaster.instance.LoadView("Info");
    }

    public override void Update()
    {
        // Steps are updated only while the game runs, so this is the first tick after the help.
        Accomplished = true;
        Level.ActiveLevel.NextStep();
    }
}
