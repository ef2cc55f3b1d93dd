/*
 * Defines a four-step mission that starts in the air, with no take-off step: fly within 3000 of
 * WPT1, request music action2, destroy the WPT1 group, then fly within 1000 of the Carrier object.
 * No landing step follows, so the list ends at the carrier approach.
 */
using UnityEngine;

public class Level4_Mission02 : Level_Mission
{
    public Level4_Mission02()
    {
    }

    protected override void Awake() 
    {
        base.Awake();
        
        BriefingText = Localization.Get("msg_level4mission02_00");
        Steps.Add( new LevelStep_FlyTo());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission02_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].Distance = 3000;
        Steps[Steps.Count-1].AudioClipName = "flytotarget";

        Steps.Add(new LevelStep_PlayMusic("action2"));
        
        Steps.Add( new LevelStep_DestroyGroup());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        // The briefing and the radio message use the same key, msg_level4mission02_02: once as
        // plain text and once as a message entity.
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_level4mission02_02");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission02_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "destroy";
        
        // Unlike the earlier steps, this one is built through a typed variable and then added
        // last. Steps ends up the same as with the last-index pattern.
        LevelStep_FlyTo step10 = new LevelStep_FlyTo();
        step10.TargetGO = GameObject.Find("Carrier");
        step10.TargetName = "CAR";
        step10.MessageBriefing = Localization.Get("msg_flytocarrier");
        step10.Message = TextMessageEntity.CreateLocalized("msg_level4mission02_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        step10.Distance = 1000;
        step10.AudioClipName = "flycarrier";
        Steps.Add( step10 );
    }
}
