/*
 * Sets up a six-step mission that strikes a group and then returns to the carrier. Awake appends a
 * fly-to WPT1 within 800, music action1, the WPT1 group strike, a PlayMusic step with an empty
 * name, a fly-to Carrier within 1000, and a landing on Carrier. Some steps are built through typed
 * variables and others through the last-element index pattern; both leave the same entries in
 * Steps.
 */
using UnityEngine;

public class Level4_Mission06 : Level_Mission
{
    public Level4_Mission06()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        
        BriefingText = Localization.Get("msg_level4mission06_00");
        LevelStep_FlyTo step00 = new LevelStep_FlyTo();
        step00.TargetGO = GameObject.Find("WPT1");
        step00.TargetName = "WPT1"; 
        step00.MessageBriefing = Localization.Get("msg_flytotarget");
        step00.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        step00.AudioClipName = "flynextwaypoint";
        step00.Distance = 800;
        Steps.Add( step00 );
        
        Steps.Add( new LevelStep_PlayMusic("action1"));
        
        Steps.Add( new LevelStep_DestroyGroup());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission06_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "destroytargets";

        // The empty-named music step is placed after the strike and before the flight back to the
        // carrier.
        Steps.Add( new LevelStep_PlayMusic(""));

        // This carrier approach sets a MessageBriefing and uses Distance 1000, twice the 500 used
        // for the carrier approaches in Level3_Mission05 and Level3_Mission06.
        Steps.Add( new LevelStep_FlyTo());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("Carrier");
        Steps[Steps.Count-1].TargetName = "CAR";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_flytocarrier");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission06_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].Distance = 1000;
        Steps[Steps.Count-1].AudioClipName = "flycarrier";

        // The landing uses msg_landoncarrier for both briefing and message, where the other
        // carrier landings pair it with msg_clearedland.
        LevelStep_LandingCarrier step10 = new LevelStep_LandingCarrier();
        step10.TargetGO = GameObject.Find("Carrier");
        step10.TargetName = "CAR";
        step10.MessageBriefing = Localization.Get("msg_landoncarrier");
        step10.Message = TextMessageEntity.CreateLocalized("msg_landoncarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        step10.AudioClipName = "land";
        Steps.Add( step10 );
    }
}
