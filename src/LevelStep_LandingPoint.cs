using UnityEngine;

/// <summary>
/// Land as close as possible to the target: once landed and stopped within Distance of it, the
/// horizontal distance becomes the level's Score, which the challenge saves as its result.
/// </summary>
public class LevelStep_LandingPoint : LevelStep
{
    public override void Init()
    {
        base.Init();
        // The landing point gets a radar tag, as a landing zone does, unless it has one already.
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

        Aircraft a = Level.ActiveLevel.ActiveAircraft;
        // Landed as LevelStep_LandingNear counts it: stopped on open ground, or on a base, hangar
        // or deck.
        if ((a.Stato == eAereoState.ATERRA && a.Velocita < 2)
            || a.Stato == eAereoState.ATTERRATOBASE
            || a.Stato == eAereoState.ATTERRATOHANGAR
            || a.Stato == eAereoState.APPONTATO)
        {
            Vector3 offset = a.transform.position - TargetGO.transform.position;
            float distance = new Vector3(offset.x, 0, offset.z).magnitude;
            if (distance < Distance)
            {
                // Challenges do not count score through AddScore, so the result is written here.
                Level.ActiveLevel.Score = distance;
                Accomplished = true;
                StopEvidence();
                Level.ActiveLevel.GUIMessage.Stop();
                Level.ActiveLevel.NextStep();
            }
            else
                Level.ActiveLevel.GameOver(Localization.Get("msg_landedfailed"));
        }
    }
}
