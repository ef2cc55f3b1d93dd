using UnityEngine;

/// <summary>
/// Lift Count seals with the rope: each SealRescue that climbs up to the aircraft adds one to
/// Rescued.
/// </summary>
public class LevelStep_RopeRescueSeals : LevelStep
{
    public int Count;
    public int Rescued;

    public LevelStep_RopeRescueSeals(int count)
    {
        Count = count;
    }

    public override void Update()
    {
        base.Update();

        if (Rescued >= Count)
        {
            Accomplished = true;
            StopEvidence();
            Level.ActiveLevel.GUIMessage.Stop();
            Level.ActiveLevel.NextStep();
        }
    }
}
