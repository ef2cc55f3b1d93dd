using UnityEngine;

/// <summary>
/// Hook the load (TargetGO) with the rope: RopeTarget sets Taked when the rope picks it up.
/// </summary>
public class LevelStep_RopeTake : LevelStep
{
    public bool Taked;

    public override void Update()
    {
        base.Update();

        if (Taked)
        {
            Accomplished = true;
            StopEvidence();
            Level.ActiveLevel.GUIMessage.Stop();
            Level.ActiveLevel.NextStep();
        }
    }
}
