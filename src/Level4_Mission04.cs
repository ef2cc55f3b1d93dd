/*
 * Builds a six-step mission and adds one failure rule on top of the inherited step handling. Awake
 * lists a carrier take-off toward WPT1, a fly-to WPT1 within 2000, music action2, the WPT1 group
 * strike, a PlayMusic step with an empty name, and a seal release at LND1. FixedUpdate runs the
 * base logic first, then ends the game if the aircraft is in the ATERRA state while the release
 * step is current.
 */
using UnityEngine;

public class Level4_Mission04 : Level_Mission
{
    public Level4_Mission04()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        
        BriefingText = Localization.Get("msg_level4mission04_00");
        Steps.Add( new LevelStep_TakeOffCarrier());
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].Distance = 500;
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission04_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "takeoff";

        Steps.Add( new LevelStep_FlyTo());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission04_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].Distance = 2000;
        Steps[Steps.Count-1].AudioClipName = "flynextwaypoint";

        Steps.Add(new LevelStep_PlayMusic("action2"));

        Steps.Add( new LevelStep_DestroyGroup());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission04_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "destroytargets";

        Steps.Add(new LevelStep_PlayMusic(""));

        // This release step sets no AudioClipName, unlike every other non-music step in this
        // mission.
        Steps.Add( new LevelStep_ReleaseSeals());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("LND1");
        Steps[Steps.Count-1].TargetName = "LND1";
        // The release counts only within 20 of LND1.
        Steps[Steps.Count-1].Distance = 20;
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("challengeReleaseSealsDescr");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("challengeReleaseSealsDescr", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
    }

    protected override void FixedUpdate()
    {
        // The base update runs before the check, so the check sees the step index and state as the
        // base left them on this tick.
        base.FixedUpdate();

        // Counting from zero, the steps added in Awake place LevelStep_ReleaseSeals at index 5, so
        // this check must be renumbered if a step is inserted or removed before it. The GameState
        // test limits the rule to active play.
        if( Master.GameState == eGameState.PLAYING
            && CurrentStepIndex == 5
            && ActiveAircraft.Stato == eAereoState.ATERRA)
        {
            GameOver( Localization.Get( "msg_landedfailed" ) );
        }
    }
}
