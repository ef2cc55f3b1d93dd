/*
 * Four challenge levels each fill the inherited Steps list in Awake, after base.Awake. Each list
 * holds two steps: a fly-to step toward the object named "LND1", then a task step at the same
 * object. Only the two seal challenges check the aircraft state every physics tick and end the
 * game as soon as it reports ATERRA. Every challenge saves LevelTime through the selected play box
 * before handing over to the base Win.
 */
using UnityEngine;

public class Level_ReleaseSeals : Level_Challenge
{
    protected override void Awake()
    {
        // The base setup runs first, and only then are the steps below appended to Steps.
        base.Awake();
        BriefingText = Localization.Get("challengeReleaseSealsDescr");

        // This step completes once the aircraft is closer than 200 units to LND1.
        // LevelStep_FlyTo.Update compares Vector3.Distance against Distance. AltLimit stays 0, so
        // this step does no radar altitude check.
        LevelStep_FlyTo LndStep1 = new LevelStep_FlyTo();
        LndStep1.TargetGO = GameObject.Find("LND1");
        LndStep1.TargetName = "LND1";
        LndStep1.MessageBriefing = Localization.Get("msg_flytotarget");
        LndStep1.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
        LndStep1.Distance = 200;
        Steps.Add(LndStep1);

        Steps.Add(new LevelStep_ReleaseSeals());
        // Steps[Steps.Count - 1] is always the step just added, so these lines configure the
        // release step without a local variable.
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND1");
        Steps[Steps.Count - 1].TargetName = "LND1";
        Steps[Steps.Count - 1].Distance = 20;

        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("challengeReleaseSealsDescr");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("challengeReleaseSealsDescr");
        
    }
    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        // The check runs after base.FixedUpdate on every physics tick. Any ground contact reported
        // as ATERRA ends the challenge with the landed-failed message, even near the target.
        if (ActiveAircraft.Stato == eAereoState.ATERRA)
            GameOver(Localization.Get("msg_landedfailed"));
    }
    public override void Win()
    {
        // The score is stored with the elapsed LevelTime before base.Win runs.
        Master.SelectedPlayBox.SaveScore(LevelTime);
        base.Win();
    }

}

public class Level_RescueSeals : Level_Challenge
{
    protected override void Awake()
    {
        base.Awake();
        BriefingText = Localization.Get("challengeRescueSealsDescr");

        LevelStep_FlyTo LndStep1 = new LevelStep_FlyTo();
        LndStep1.TargetGO = GameObject.Find("LND1");
        LndStep1.TargetName = "LND1";
        LndStep1.MessageBriefing = Localization.Get("msg_flytotarget");
        LndStep1.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
        LndStep1.Distance = 200;
        Steps.Add(LndStep1);

        // Two seals are to be lifted with the rope; the step ends when both have reached the
        // aircraft.
        Steps.Add(new LevelStep_RopeRescueSeals(2));
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND1");
        Steps[Steps.Count - 1].TargetName = "LND1";
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("challengeRescueSealsDescr");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("challengeRescueSealsDescr");
        Steps[Steps.Count - 1].AudioClipName = "rescue";
        
    }
    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        if (ActiveAircraft.Stato == eAereoState.ATERRA)
            GameOver(Localization.Get("msg_landedfailed"));
    }

    public override void Win()
    {
        Master.SelectedPlayBox.SaveScore(LevelTime);
        base.Win();
    }

}

public class Level_ShipLanding : Level_Challenge
{
    protected override void Awake()
    {
        base.Awake();
        BriefingText = Localization.Get("msg_shiplanding");

        LevelStep_FlyTo LndStep1 = new LevelStep_FlyTo();
        LndStep1.TargetGO = GameObject.Find("LND1");
        LndStep1.TargetName = "LND1";
        LndStep1.MessageBriefing = Localization.Get("msg_flytotarget");
        LndStep1.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
        LndStep1.Distance = 500;
        LndStep1.AudioClipName = "flytotarget";
        Steps.Add(LndStep1);

        // LevelStep_LandingAirbase ignores Distance. It completes only when the aircraft is in a
        // landed state and AtterratoIn equals TargetName, which is "LND1" here.
        Steps.Add(new LevelStep_LandingAirbase());
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND1");
        Steps[Steps.Count - 1].TargetName = "LND1";
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonzone");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_landonzone");
        
    }
    public override void Win()
    {
        Master.SelectedPlayBox.SaveScore(LevelTime);
        base.Win();
    }
}

/// <summary>
/// Set up the same way as Level_ShipLanding: a 500-unit approach to LND1, then a landing whose
/// recorded location must be LND1.
/// </summary>
public class Level_TrainLanding : Level_Challenge
{
    protected override void Awake()
    {
        base.Awake();
        BriefingText = Localization.Get("msg_trainlanding");

        LevelStep_FlyTo LndStep1 = new LevelStep_FlyTo();
        LndStep1.TargetGO = GameObject.Find("LND1");
        LndStep1.TargetName = "LND1";
        LndStep1.MessageBriefing = Localization.Get("msg_flytotarget");
        LndStep1.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
        LndStep1.Distance = 500;
        LndStep1.AudioClipName = "flytotarget";
        Steps.Add(LndStep1);

        Steps.Add(new LevelStep_LandingAirbase());
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND1");
        Steps[Steps.Count - 1].TargetName = "LND1";
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonzone");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_landonzone");
        
    }
    public override void Win()
    {
        Master.SelectedPlayBox.SaveScore(LevelTime);
        base.Win();
    }
}
