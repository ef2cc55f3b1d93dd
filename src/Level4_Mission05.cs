/*
 * Configures a seven-step mission that ends with a rope rescue rather than a return to the
 * carrier. Awake appends a fly-to WPT1 within 800, music action1, the WPT1 group strike, separate
 * destroy steps for SUB1 and SUB2, and a rope-rescue step at RES created with the argument 2.
 * Targets are found by scene name during Awake, and the two SUB steps format their names into the
 * shared localized destroy template.
 */
using UnityEngine;

public class Level4_Mission05 : Level_Mission
{
    public Level4_Mission05()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        
        BriefingText = Localization.Get("msg_level4mission05_00");
        LevelStep_FlyTo step00 = new LevelStep_FlyTo();
        step00.TargetGO = GameObject.Find("WPT1");
        step00.TargetName = "WPT1"; 
        step00.MessageBriefing = Localization.Get("msg_flytotarget");
        step00.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        step00.AudioClipName = "flytotarget";
        step00.Distance = 800;
        Steps.Add( step00 );
        
        Steps.Add( new LevelStep_PlayMusic("action1"));
        
        // This group strike uses the destroy audio clip, whereas the group strikes in the other
        // missions shown here use destroytargets.
        Steps.Add( new LevelStep_DestroyGroup());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission05_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "destroy";
        
        // SUB1 and SUB2 each get their own step. Both are listed after the group strike, SUB1
        // first.
        Steps.Add( new LevelStep_Destroy());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("SUB1");
        Steps[Steps.Count-1].TargetName = "SUB1";
        Steps[Steps.Count-1].MessageBriefing = string.Format(Localization.Get("msg_destroytarget"), "SUB1");
        Steps[Steps.Count-1].Message = TextMessageEntity.Create(string.Format(Localization.Get("msg_destroytarget"), "SUB1"), TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1f, false);
        Steps[Steps.Count-1].AudioClipName = "destroy";

        Steps.Add( new LevelStep_Destroy());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("SUB2");
        Steps[Steps.Count-1].TargetName = "SUB2";
        Steps[Steps.Count-1].MessageBriefing = string.Format(Localization.Get("msg_destroytarget"), "SUB2");
        Steps[Steps.Count-1].Message = TextMessageEntity.Create(string.Format(Localization.Get("msg_destroytarget"), "SUB2"), TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1f, false);
        Steps[Steps.Count-1].AudioClipName = "destroy";

        // The constructor receives the argument 2. RES is a target used by no other step in this
        // mission.
        Steps.Add( new LevelStep_RopeRescueSeals(2));
        Steps[Steps.Count-1].TargetGO = GameObject.Find("RES");
        Steps[Steps.Count-1].TargetName = "RES";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_roperescue");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission05_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "rescue";
    }
}
