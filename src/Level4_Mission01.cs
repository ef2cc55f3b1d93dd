/*
 * Sets up a mission that opens with a carrier take-off and ends after two group strikes, with no
 * return or landing step. Awake appends, in order: a take-off aimed at WPT1 with Distance 500, a
 * fly-to WPT1 within 1500, music action2, a strike on the WPT1 group, a fly-to WPT2 within 1500, a
 * strike on the WPT2 group, and a final PlayMusic step with an empty name. Each step is configured
 * right after it is added by indexing the last element of Steps.
 */
using UnityEngine;

public class Level4_Mission01 : Level_Mission
{
    public Level4_Mission01()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        
        BriefingText = Localization.Get("msg_level4mission01_00");
        // The take-off step already targets WPT1 rather than the carrier. Its Distance of 500 is
        // set independently of the 1500 used by the fly-to step that follows.
        Steps.Add( new LevelStep_TakeOffCarrier());
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].Distance = 500;
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission01_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "takeoff";

        Steps.Add( new LevelStep_FlyTo());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "flynextwaypoint";
        Steps[Steps.Count-1].Distance =  1500;

        // The music step sits between reaching WPT1 and the first strike in the list, so moving it
        // changes where action2 is requested in the sequence.
        Steps.Add(new LevelStep_PlayMusic("action2"));

        Steps.Add( new LevelStep_DestroyGroup());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission01_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "destroytargets";

        // The second leg sets only a mission-specific message and no MessageBriefing, like the
        // first fly-to step.
        Steps.Add( new LevelStep_FlyTo());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT2");
        Steps[Steps.Count-1].TargetName = "WPT2";
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission01_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].Distance = 1500;
        Steps[Steps.Count-1].AudioClipName = "flytotarget";

        Steps.Add( new LevelStep_DestroyGroup());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT2");
        Steps[Steps.Count-1].TargetName = "WPT2";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level4mission01_04", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "destroytargets";

        // The closing music step is given an empty track name and is the last entry in Steps.
        Steps.Add(new LevelStep_PlayMusic(""));
    }
}
