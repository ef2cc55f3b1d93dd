using UnityEngine;

/// <summary>
/// Take the seals on board at the target zone: the rule of releasing them, lower over the zone
/// and for longer.
/// </summary>
public class LevelStep_RescueSeals : LevelStep_ReleaseSeals
{
    public LevelStep_RescueSeals()
    {
        HoverHeight = 10;
        ReleaseTime = 5;
    }

    public override void Init()
    {
        // The callers give no distance: they land within 100 of the zone just before this step.
        if (Distance <= 0)
            Distance = 100;
        base.Init();
    }
}
