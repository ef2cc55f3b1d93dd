/*
 * Sets up a seven-step mission in Awake. After the base Awake runs, it stores the localized
 * briefing text and appends steps to the inherited Steps list in order: fly within 1000 of CRG1,
 * request music action1, give CRG1, CRG2 and CRG3 each their own destroy step, fly within 500 of
 * the Carrier object, then land on it. Each target is resolved with GameObject.Find during Awake,
 * so the scene must already hold active objects with exactly these names; otherwise TargetGO is
 * left null.
 */
using UnityEngine;

public class Level3_Mission05 : Level_Mission
{
    public Level3_Mission05()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        
        BriefingText = Localization.Get("msg_level3mission05_00");
        LevelStep_FlyTo step00 = new LevelStep_FlyTo();
        step00.TargetGO = GameObject.Find("CRG1");
        step00.TargetName = "CRG1";
        step00.MessageBriefing = Localization.Get("msg_flytotarget");
        step00.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        step00.AudioClipName = "flytotarget";
        step00.Distance = 1000;
        Steps.Add( step00 );
        Steps.Add(new LevelStep_PlayMusic("action1"));
        
        // Each Steps[Steps.Count-1] block configures the step added on the line just above it, so
        // its assignments must stay after the matching Add. The indexer returns the shared base
        // step type, so only fields common to all steps are set this way.
        Steps.Add( new LevelStep_Destroy());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("CRG1");
        Steps[Steps.Count-1].TargetName = "CRG1";
        // The localized destroy template is formatted with the target's name at Awake, so both the
        // briefing and the message carry that name in the current language. A template with a
        // placeholder above {0} would make string.Format throw here.
        Steps[Steps.Count-1].MessageBriefing = string.Format(Localization.Get("msg_destroytarget"), "CRG1");
        Steps[Steps.Count-1].Message = TextMessageEntity.Create(string.Format(Localization.Get("msg_destroytarget"), "CRG1"), TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1f, false);
        Steps[Steps.Count-1].AudioClipName = "destroy";
        
        Steps.Add( new LevelStep_Destroy());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("CRG2");
        Steps[Steps.Count-1].TargetName = "CRG2";
        Steps[Steps.Count-1].MessageBriefing = string.Format(Localization.Get("msg_destroytarget"), "CRG2");
        Steps[Steps.Count-1].Message = TextMessageEntity.Create(string.Format(Localization.Get("msg_destroytarget"), "CRG2"), TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1f, false);
        Steps[Steps.Count-1].AudioClipName = "destroy";
        
        Steps.Add( new LevelStep_Destroy());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("CRG3");
        Steps[Steps.Count-1].TargetName = "CRG3";
        Steps[Steps.Count-1].MessageBriefing = string.Format(Localization.Get("msg_destroytarget"), "CRG3");
        Steps[Steps.Count-1].Message = TextMessageEntity.Create(string.Format(Localization.Get("msg_destroytarget"), "CRG3"), TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1f, false);
        Steps[Steps.Count-1].AudioClipName = "destroy";

        // The scene object is named Carrier, but TargetName holds the shorter label CAR; the two
        // are set separately and need not match. No MessageBriefing is assigned to this step.
        LevelStep_FlyTo step10 = new LevelStep_FlyTo();
        step10.TargetGO = GameObject.Find("Carrier");
        step10.TargetName = "CAR";
        step10.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        step10.Distance = 500;
        step10.AudioClipName = "flycarrier";
        Steps.Add( step10 );

        // The landing step repeats the Find for Carrier instead of reusing the earlier result, and
        // it sets no Distance.
        LevelStep_LandingCarrier step11 = new LevelStep_LandingCarrier();
        step11.TargetGO = GameObject.Find("Carrier");
        step11.TargetName = "CAR";
        step11.MessageBriefing = Localization.Get("msg_landoncarrier");
        step11.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        step11.AudioClipName = "land";
        Steps.Add( step11 );
    }

}
