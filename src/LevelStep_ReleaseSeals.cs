using UnityEngine;

/// <summary>
/// Let the seals out at the target zone: the aircraft must stay within Distance of the target
/// (horizontally), low over it and still relative to it, landed or hovering, for ReleaseTime.
/// </summary>
public class LevelStep_ReleaseSeals : LevelStep
{
    public float HoverHeight = 20;          // Altezza massima sopra il bersaglio
    public float MaxSpeed = 3;              // Velocita' massima rispetto al bersaglio
    public float ReleaseTime = 3;           // Secondi per far scendere (o salire) i SEAL

    private float timeLeft;
    private Vector3 lastOffset;
    private bool hasOffset;

    public override void Init()
    {
        base.Init();
        timeLeft = ReleaseTime;
        hasOffset = false;
        // The zone gets a radar tag, as a landing zone does, unless it has one already.
        if (TargetGO.GetComponent<TargetTag>() == null)
        {
            TargetTag t = TargetGO.AddComponent<TargetTag>();
            t.Name = TargetName;
            t.IsWaypoint = true;
            Level.ActiveLevel.TargetTags.Add(t);
        }
    }

    public override void Update()
    {
        base.Update();

        // The offset from the target is tracked, so hovering over a moving deck counts as still.
        Vector3 offset = Level.ActiveLevel.ActiveAircraft.transform.position - TargetGO.transform.position;
        float speed = hasOffset && Time.deltaTime > 0 ? (offset - lastOffset).magnitude / Time.deltaTime : 0;
        lastOffset = offset;
        hasOffset = true;

        // Leaving the zone, climbing or moving starts the count again.
        if (new Vector3(offset.x, 0, offset.z).magnitude < Distance && offset.y < HoverHeight && speed < MaxSpeed)
            timeLeft -= Time.deltaTime;
        else
            timeLeft = ReleaseTime;

        if (timeLeft < 0)
        {
            Accomplished = true;
            StopEvidence();
            Level.ActiveLevel.GUIMessage.Stop();
            Level.ActiveLevel.NextStep();
        }
    }
}
