using UnityEngine;

/// <summary>
/// Release the load hooked in the last rope-take step: it must hang within Distance of the target
/// and move with it; it is then set down there and rides with the target.
/// </summary>
public class LevelStep_RopeRelease : LevelStep
{
    public float MaxSpeed = 3;              // Velocita' massima del carico rispetto al bersaglio

    private GameObject load;
    private Vector3 lastOffset;
    private bool hasOffset;

    public override void Init()
    {
        base.Init();
        hasOffset = false;
        foreach (LevelStep s in Level.ActiveLevel.Steps)
            if (s is LevelStep_RopeTake && (s as LevelStep_RopeTake).Taked)
                load = s.TargetGO;
    }

    public override void Update()
    {
        base.Update();

        // Without a hooked load the aircraft itself must reach the target.
        Vector3 from = load != null ? load.transform.position : Level.ActiveLevel.ActiveAircraft.transform.position;
        Vector3 offset = from - TargetGO.transform.position;
        float speed = hasOffset && Time.deltaTime > 0 ? (offset - lastOffset).magnitude / Time.deltaTime : 0;
        lastOffset = offset;
        hasOffset = true;

        if (offset.magnitude < Distance && speed < MaxSpeed)
        {
            if (load != null)
            {
                load.transform.parent = TargetGO.transform;
                load.transform.position = TargetGO.transform.position;
            }
            Accomplished = true;
            StopEvidence();
            Level.ActiveLevel.GUIMessage.Stop();
            Level.ActiveLevel.NextStep();
        }
    }
}
