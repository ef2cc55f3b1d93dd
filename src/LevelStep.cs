/*
 * A level runs an ordered series of steps. Each step keeps its target, distance and altitude
 * thresholds, its message data and two flags, and each subclass overrides Update to test its own
 * condition. When the condition is met, the step sets Accomplished and calls
 * Level.ActiveLevel.NextStep. Init resolves TargetGO by name when it was not assigned directly.
 * The base Update marks the message as displayed and highlights a control; that control is looked
 * up once and cached until ResetEvidenceTarget. Several steps count down seconds spent above
 * AltLimit and call GameOver when the count passes zero.
 */
using UnityEngine;

public class LevelStep
{
    public GameObject TargetGO;
    public string TargetName;
    /// <summary>
    /// Threshold in world units compared with Vector3.Distance. Subclasses decide the sense: FlyTo
    /// completes when closer, Follow fails when farther.
    /// </summary>
    public float Distance;
    /// <summary>
    /// FlyTo, FlyToAbs, Follow and Gate skip their altitude check when this is 0 or less. FlyUnder
    /// always compares against it.
    /// </summary>
    public float AltLimit;
    public string MessageBriefing = string.Empty;
    public string AudioClipName = string.Empty;
    /// <summary>
    /// Set once by the base Update. FlapsDown ignores the flaps until this is true.
    /// </summary>
    public bool Displayed;
    public bool Accomplished;
    public TextMessageEntity Message;

    /// <summary>
    /// Cached control returned by getEvidenceTarget. It is cleared only by ResetEvidenceTarget.
    /// </summary>
    private SingleControlManager evidenceTarget;

    public LevelStep()
    {
    }

    public LevelStep(TextMessageEntity me, string _target = null)
    {
        TargetName = _target;
        Message = me;
    }

    public virtual void Init()
    {
        // Lookup by name happens only when no object was assigned and a name exists, so a directly
        // assigned TargetGO wins.
        if (TargetGO == null && !string.IsNullOrEmpty(TargetName))
            TargetGO = GameObject.Find(TargetName);
    }

    public virtual void Update()
    {
        if (!Displayed)
            if (Level.ActiveLevel.GUIMessage.isShowing() || (Message != null && string.IsNullOrEmpty(Message.text)))
            {
                Displayed = true;
                ShowEvidence();
            }
    }

    public void ShowEvidence()
    {
        // No highlight when remote controlled, when there is no message, or when the message names
        // no evidence verb.
        if (!Master.RemoteControlled && Message != null && !string.IsNullOrEmpty(Message.evidenceVerb))
        {
            SingleControlManager cm = getEvidenceTarget(Message.evidenceTargetName);
            cm.gameObject.SetActive(true);
            cm.Evidence(Message.evidenceVerb);
        }

    }

    public void StopEvidence()
    {
        // Uses the same guard as ShowEvidence, so a stop is only attempted where a highlight could
        // have been started.
        if (!Master.RemoteControlled && Message != null && !string.IsNullOrEmpty(Message.evidenceVerb))
        {
            getEvidenceTarget(Message.evidenceTargetName).StopEvidence();
        }

    }

    //chiamato per darte reset
    public void ResetEvidenceTarget()
    {
        evidenceTarget = null;
    }

    /// <summary>
    /// The name is used only on the first lookup. Later calls return the cached control even when a
    /// different name is passed, until ResetEvidenceTarget clears it.
    /// </summary>
    protected SingleControlManager getEvidenceTarget(string evidenceTargetName)
    {
        if (evidenceTarget == null)
            evidenceTarget = retriveEvidenceTarget(evidenceTargetName);

        return evidenceTarget;
    }

    public virtual void DisplayStartMessage()
    {
        // A message that exists on a step not yet accomplished waits its own delay. Any other
        // case, including a null Message, is shown with delay 0.
        if (Message != null && !Accomplished)
            Level.ActiveLevel.StartDisplayCurrentstepMessage(Message.delay, AudioClipName, 0, Message, null, string.Empty);
        else
            Level.ActiveLevel.StartDisplayCurrentstepMessage(0, AudioClipName, 0, Message, null, string.Empty);
    }

    public virtual SingleControlManager retriveEvidenceTarget(string evidenceTargetName)
    {
        // An empty name returns null. Otherwise the control is taken from the active level's
        // SingleControls by name.
        if (!string.IsNullOrEmpty(evidenceTargetName))
        {
            Debug.Log("Recupera controllo " + evidenceTargetName);
            return Level.ActiveLevel.SingleControls[evidenceTargetName];
        }
        else
            return null;
    }
    

}

#region STEPS
public class LevelStep_DestroyGroup : LevelStep
{
    public override void Update()
    {
        base.Update();
        // A destroyed Unity object compares equal to null, so the step completes once the target
        // is gone or was never found.
        if (TargetGO == null)
        {
            Accomplished = true;
            Level.ActiveLevel.NextStep();
        }
    }

}

public class LevelStep_FlapsDown : LevelStep
{

    public LevelStep_FlapsDown()
    {
    }
    public LevelStep_FlapsDown(TextMessageEntity me, string _target = null)
    {
        TargetName = _target;
        Message = me;
    }
    public override void Update()
    {
        base.Update();

        // The threshold is strict: flaps must exceed 35. Flaps set before the message is displayed
        // are not acted on until Displayed becomes true.
        if (Displayed)
            if (Level.ActiveLevel.ActiveAircraft.Flaps > 35)
            {
                Accomplished = true;
                Level.ActiveLevel.GUIMessage.Stop();
                StopEvidence();

                Level.ActiveLevel.NextStep();
            }
    }
   
}

public class LevelStep_FlyTo : LevelStep
{
    /// <summary>
    /// Seconds left while above AltLimit. It starts at 3 from Init, but dropping below the limit
    /// resets it to 5. A first climb above the limit therefore allows about 3 seconds; later ones
    /// allow about 5.
    /// </summary>
    private float timeLeft;

    public LevelStep_FlyTo()
    {
    }
    public LevelStep_FlyTo(TextMessageEntity me, string _target = null)
    {
        TargetName = _target;
        Message = me;
    }

    public override void Init()
    {
        base.Init();
        timeLeft = 3;
    }

    public override void Update()
    {
        base.Update();

        // Without a target this step neither completes nor checks altitude.
        if (TargetGO != null)
        {
            if (Vector3.Distance(Level.ActiveLevel.ActiveAircraft.transform.position, TargetGO.transform.position) < Distance)
            {
                Accomplished = true;
                StopEvidence();
                Level.ActiveLevel.NextStep();
            }

            if (AltLimit > 0)
                if (Level.ActiveLevel.ActiveAircraft.Altitude > AltLimit)
                    if (timeLeft < 0)
                        Level.ActiveLevel.GameOver(Localization.Get("msg_radarfailed"));
                    else
                        timeLeft -= Time.deltaTime;
                else
                    timeLeft = 5;
        }
    }
}

public class LevelStep_FlyToAbs : LevelStep
{
    private float timeLeft;

    public override void Init()
    {
        base.Init();
        timeLeft = 3;
    }

    public override void Update()
    {

        // Unlike FlyTo, there is no base.Update call and no null guard, so the message is never
        // marked displayed and TargetGO must be set. Altitude here is world y, and the timer
        // always resets to 3.
        if (Vector3.Distance(Level.ActiveLevel.ActiveAircraft.transform.position, TargetGO.transform.position) < Distance)
        {
            Accomplished = true;
            Level.ActiveLevel.NextStep();
        }

        if (AltLimit > 0)
            if (Level.ActiveLevel.ActiveAircraft.transform.position.y > AltLimit)
                if (timeLeft < 0)
                    Level.ActiveLevel.GameOver(Localization.Get("msg_radarfailed"));
                else
                    timeLeft -= Time.deltaTime;
            else
                timeLeft = 3;
    }
}

public class LevelStep_FlyUnder : LevelStep
{
    public float timeLeft = 10;
    public override void Update()
    {
        // The level is judged once, after 10 seconds. For example, with AltLimit 50, an Altitude
        // of 40 at that moment completes the step and 60 ends the game.
        if (timeLeft < 0)
        {
            if (Level.ActiveLevel.ActiveAircraft.Altitude < AltLimit)
            {
                Accomplished = true;
                Level.ActiveLevel.NextStep();
            }
            else
                Level.ActiveLevel.GameOver(Localization.Get("msg_radarfailed"));
        }
        else
            timeLeft -= Time.deltaTime;
    }
}

public class LevelStep_Follow : LevelStep
{
    private float timeLeft = 5; //se sei in una no-follow zone per piu' di 5 secondi, perdi

    public override void Update()
    {
        // Getting farther than Distance from the target ends the game immediately, with no grace
        // time.
        if (Vector3.Distance(Level.ActiveLevel.ActiveAircraft.transform.position, TargetGO.transform.position) > Distance)
            Level.ActiveLevel.GameOver(Localization.Get("msg_followfailed"));

        if (AltLimit > 0)
            if (Level.ActiveLevel.ActiveAircraft.Altitude > AltLimit)
                if (timeLeft < 0)
                    Level.ActiveLevel.GameOver(Localization.Get("msg_radarfailed"));
                else
                    timeLeft -= Time.deltaTime;
            else
                timeLeft = 5;

    }

    /// <summary>
    /// Follow completes only through this call; Update only checks failure conditions.
    /// </summary>
    public void Complete()
    {
        Accomplished = true;
        Level.ActiveLevel.NextStep();
    }


}

/// <summary>
/// Inherits the base Update, which never sets Accomplished, so this step has no completion
/// condition of its own.
/// </summary>
public class LevelStep_FreeFlight : LevelStep
{
}

public class LevelStep_Gate : LevelStep
{
    private float timeLeft;

    public override void Init()
    {
        base.Init();
        timeLeft = 3;
    }

    public override void Update()
    {

        // Update only enforces the altitude limit, with a 3-second allowance. Completion comes
        // only through Pass.
        if (AltLimit > 0)
            if (Level.ActiveLevel.ActiveAircraft.transform.position.y > AltLimit)
                if (timeLeft < 0)
                    Level.ActiveLevel.GameOver(Localization.Get("msg_radarfailed"));
                else
                    timeLeft -= Time.deltaTime;
            else
                timeLeft = 3;
    }

    public void Pass()
    {
        Accomplished = true;
        Level.ActiveLevel.NextStep();
    }
}

public class LevelStep_GearDown : LevelStep
{

    public LevelStep_GearDown()
    {
    }
    public LevelStep_GearDown(TextMessageEntity me, string _target = null)
    {
        TargetName = _target;
        Message = me;
    }
    public override void Update()
    {
        base.Update();

            // The highlight is stopped as soon as the gear starts moving down, before the step
            // completes on DOWN.
            if (Level.ActiveLevel.ActiveAircraft.LandingGearState == eGearState.TODOWN)
                    StopEvidence();

            if (Level.ActiveLevel.ActiveAircraft.LandingGearState == eGearState.DOWN)
            {
                Accomplished = true;
                StopEvidence();
                Level.ActiveLevel.GUIMessage.Stop();
                Level.ActiveLevel.NextStep();
            }
    }
}

public class LevelStep_GearUp : LevelStep
{
    public LevelStep_GearUp()
    {
    }
    public LevelStep_GearUp(TextMessageEntity me, string _target = null)
    {
        TargetName = _target;
        Message = me;
    }
    public override void Update()
    {
        base.Update();

        // Mirrors GearDown: the highlight stops while the gear is retracting, and the step
        // completes on UP.
        if (Level.ActiveLevel.ActiveAircraft.LandingGearState == eGearState.TOUP)
                    StopEvidence();

        if (Level.ActiveLevel.ActiveAircraft.LandingGearState == eGearState.UP)
            {
                Accomplished = true;
                StopEvidence();
                Level.ActiveLevel.GUIMessage.Stop();
                Level.ActiveLevel.NextStep();
            }
    }
}

public class LevelStep_Landing : LevelStep
{
    public LevelStep_Landing()
    {
    }

    public LevelStep_Landing(TextMessageEntity me)
    {
        Message = me;
    }
    public override void Update()
    {
        // Counts as landed when on the ground below speed 2, or in any of the three
        // landed-at-place states. Where the aircraft landed is not checked.
        if ((Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATERRA && Level.ActiveLevel.ActiveAircraft.Velocita < 2)
            || Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATTERRATOBASE
            || Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATTERRATOHANGAR
            || Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.APPONTATO)
        {
            Accomplished = true;
            StopEvidence();
            Level.ActiveLevel.GUIMessage.Stop();
            Level.ActiveLevel.NextStep();
        }
    }
}

public class LevelStep_LandingAirbase : LevelStep
{
    public LevelStep_LandingAirbase()
    {
    }

    public LevelStep_LandingAirbase(TextMessageEntity me, string _target = null)
    {
        TargetName = _target;
        Message = me;
    }
    public override void Update()
    {
        if (Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.APPONTATO ||
            Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATTERRATOBASE ||
            Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATTERRATOHANGAR)
        {
            // Landing at a base, hangar or carrier counts only when the recorded location matches
            // TargetName.
            if (Level.ActiveLevel.ActiveAircraft.AtterratoIn == TargetName)
            {
                Accomplished = true;
                StopEvidence();
                Level.ActiveLevel.GUIMessage.Stop();
                Level.ActiveLevel.NextStep();
            }
        }
    }
}

public class LevelStep_LandingCarrier : LevelStep
{
    public LevelStep_LandingCarrier()
    {
    }

    public LevelStep_LandingCarrier(TextMessageEntity me, string _target = null)
    {
        TargetName = _target;
        Message = me;
    }

    public override void Update()
    {
        // Any carrier landing completes the step; TargetName is not compared.
        if (Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.APPONTATO)
        {
            Accomplished = true;
            StopEvidence();
            Level.ActiveLevel.GUIMessage.Stop();
            Level.ActiveLevel.NextStep();
        }
    }
}


public class LevelStep_LandingHangar : LevelStep
{
    public LevelStep_LandingHangar()
    {
    }

    public LevelStep_LandingHangar(TextMessageEntity me, string _target = null)
    {
        TargetName = _target;
        Message = me;
    }

    public override void Update()
    {
        if (Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATTERRATOHANGAR &&
                    Level.ActiveLevel.ActiveAircraft.AtterratoIn == TargetName)
        {
            Accomplished = true;
            // Increments the persistent LANDAIRBASE counter in PlayerPrefs each time this step
            // completes.
            PlayerPrefs.SetInt("LANDAIRBASE", PlayerPrefs.GetInt("LANDAIRBASE", 0) + 1);
            StopEvidence();
            Level.ActiveLevel.GUIMessage.Stop();
            Level.ActiveLevel.NextStep();
        }
    }
}

public class LevelStep_LandingNear : LevelStep
{
    private float timeleft = 1;

    public override void Init()
    {
        base.Init();

        // After base.Init, TargetGO must exist. A particle emitter on it, if any, starts emitting,
        // and a waypoint TargetTag is attached and registered with the level.
        if (TargetGO.particleEmitter != null)
            TargetGO.particleEmitter.emit = true;
        TargetTag t = TargetGO.AddComponent<TargetTag>();
        {
            t.Name = TargetName;
            t.IsWaypoint = true;
        }
        Level.ActiveLevel.TargetTags.Add(t);
    }

    public override void Update()
    {
        if ((Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATERRA && Level.ActiveLevel.ActiveAircraft.Velocita < 2)
            || Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATTERRATOBASE
            || Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATTERRATOHANGAR
            || Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.APPONTATO)
        {
            // The one second is counted down only while landed and within Distance, and it is
            // never reset. For example, 0.6 s near the target, a move away, then 0.5 s near again
            // completes the step.
            if (Vector3.Distance(Level.ActiveLevel.ActiveAircraft.transform.position, TargetGO.transform.position) < Distance)
                timeleft -= Time.deltaTime;
            if (timeleft < 0)
            {
                Accomplished = true;
                if (TargetGO.particleEmitter != null)
                    TargetGO.particleEmitter.emit = false;
                StopEvidence();
                Level.ActiveLevel.GUIMessage.Stop();
                Level.ActiveLevel.NextStep();
            }
        }
    }

}



#endregion
