using UnityEngine;

/// <summary>
/// Take off from the ground: the aircraft starts standing at StartPosition, heading StartAngle,
/// and the step completes once it is flying farther than Distance from there.
/// </summary>
public class LevelStep_TakeOff : LevelStep
{
    public Vector3 StartPosition;
    public float StartAngle;

    public override void Init()
    {
        base.Init();
        Aircraft a = Level.ActiveLevel.ActiveAircraft;
        // The level placed the aircraft in flight; it is put back on the ground, still, gear down.
        a.transform.parent = null;
        a.SetPosition(StartPosition);
        a.transform.eulerAngles = new Vector3(0, StartAngle, 0);
        a.rigidbody.velocity = Vector3.zero;
        a.rigidbody.angularVelocity = Vector3.zero;
        a.Velocita = 0;
        a.Stato = eAereoState.ATERRA;
        a.LandingGearState = eGearState.DOWN;
        // StartMission sets the gear control from StartCarrello after this step's Init.
        Level.ActiveLevel.StartCarrello = eGearState.DOWN;
    }

    public override void Update()
    {
        base.Update();

        Aircraft a = Level.ActiveLevel.ActiveAircraft;
        if (a.Stato == eAereoState.INVOLO && Vector3.Distance(a.transform.position, StartPosition) > Distance)
        {
            Accomplished = true;
            StopEvidence();
            Level.ActiveLevel.GUIMessage.Stop();
            Level.ActiveLevel.NextStep();
        }
    }
}
