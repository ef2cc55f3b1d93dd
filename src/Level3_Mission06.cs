/*
 * Configures a five-step mission in Awake: fly within 800 of WPT1, request music action1, destroy
 * the group tied to WPT1, fly within 500 of the Carrier object, then land on it. The briefing and
 * all step texts come from localization keys, and each target is looked up by scene name with
 * GameObject.Find during Awake, after the base class has set itself up.
 */
using UnityEngine;

public class Level3_Mission06 : Level_Mission
{
    public Level3_Mission06()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        
        BriefingText = Localization.Get("msg_level3mission06_00");
        LevelStep_FlyTo step00 = new LevelStep_FlyTo();
        step00.TargetGO = GameObject.Find("WPT1");
        step00.TargetName = "WPT1"; 
        step00.MessageBriefing = Localization.Get("msg_flytotarget");
        step00.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        step00.AudioClipName = "flynextwaypoint";
        step00.Distance = 800;
        Steps.Add( step00 );
        
        Steps.Add( new LevelStep_PlayMusic("action1"));
        
        // The group step is anchored on the same WPT1 object the preceding fly-to step uses, so
        // renaming WPT1 in the scene breaks both lookups.
        Steps.Add( new LevelStep_DestroyGroup());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level3mission06_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "destroytargets";

        // This fly-to step has no MessageBriefing, unlike the first one, and its Distance of 500
        // is tighter than the 800 used for WPT1.
        Steps.Add( new LevelStep_FlyTo());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("Carrier");
        Steps[Steps.Count-1].TargetName = "CAR";
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].Distance = 500;
        Steps[Steps.Count-1].AudioClipName = "flycarrier";

        // Carrier is searched for a second time here. Both lookups return an active object with
        // that name, so the scene should hold only one.
        LevelStep_LandingCarrier step10 = new LevelStep_LandingCarrier();
        step10.TargetGO = GameObject.Find("Carrier");
        step10.TargetName = "CAR";
        step10.MessageBriefing = Localization.Get("msg_landoncarrier");
        step10.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        step10.AudioClipName = "land";
        Steps.Add( step10 );
    }
}
