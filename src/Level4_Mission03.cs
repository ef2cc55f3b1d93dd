/*
 * Configures a four-step mission that ends on a landing zone instead of the carrier: fly within
 * 1000 of WPT1, request music action1, destroy the WPT1 group, then land near LND1. Every target
 * is looked up by scene name during Awake, after base.Awake has run.
 */
using UnityEngine;

public class Level4_Mission03 : Level_Mission
{
    public Level4_Mission03()
    {
    }

    protected override void Awake() 
    {
        base.Awake();
        
        BriefingText = Localization.Get("msg_level4mission03_00");
        Steps.Add( new LevelStep_FlyTo());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission03_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].Distance = 1000;
        Steps[Steps.Count-1].AudioClipName = "flynextwaypoint";

        Steps.Add(new LevelStep_PlayMusic("action1"));

        // The briefing and the message share the key msg_level4mission03_02.
        Steps.Add( new LevelStep_DestroyGroup());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_level4mission03_02");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission03_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "destroytargets";
        
        // The landing-zone step uses Distance 100, much smaller than the 1000 used to reach WPT1.
        // It is the last entry in Steps.
        Steps.Add( new LevelStep_LandingNear());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("LND1");
        Steps[Steps.Count-1].TargetName = "LND1";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_landonzone");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission03_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "land";
        Steps[Steps.Count-1].Distance = 100;
    }
}
