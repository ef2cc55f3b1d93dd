/*
 * Builds an eight-step mission that centres on the PLT object. Awake appends a carrier take-off
 * toward WPT1, a fly-to WPT1 within 1500, music action2, the WPT1 group strike, a PlayMusic step
 * with an empty name, a fly-to PLT within 1500, a rope rescue at PLT created with the argument 2,
 * and finally a destroy step on PLT. PLT is looked up three separate times during Awake, so the
 * scene should hold one active object with that name.
 */
using UnityEngine;

public class Level5_Mission01 : Level_Mission
{
    public Level5_Mission01()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        
        BriefingText = Localization.Get("msg_level5mission01_00");
        Steps.Add( new LevelStep_TakeOffCarrier());
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].Distance = 500;
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission01_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "takeoff";

        Steps.Add( new LevelStep_FlyTo());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].Distance = 1500;
        Steps[Steps.Count-1].AudioClipName = "flynextwaypoint";

        Steps.Add(new LevelStep_PlayMusic("action2"));

        Steps.Add( new LevelStep_DestroyGroup());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
        Steps[Steps.Count-1].TargetName = "WPT1";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission01_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "destroytargets";

        Steps.Add(new LevelStep_PlayMusic(""));

        // The flight to PLT has no MessageBriefing, and its Distance of 1500 matches the WPT1 leg.
        Steps.Add( new LevelStep_FlyTo());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("PLT");
        Steps[Steps.Count-1].TargetName = "PLT";
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission01_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].Distance = 1500;
        Steps[Steps.Count-1].AudioClipName = "flytotarget";


        // The rescue and the final LevelStep_Destroy both target PLT, and the rescue is listed
        // first.
        Steps.Add( new LevelStep_RopeRescueSeals(2));
        Steps[Steps.Count-1].TargetGO = GameObject.Find("PLT");
        Steps[Steps.Count-1].TargetName = "PLT";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_roperescue");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission01_04", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "rescue";

        // The last step targets PLT itself with its own briefing and message keys, rather than
        // formatting the name into msg_destroytarget as the named destroy steps in the other
        // missions do.
        Steps.Add( new LevelStep_Destroy());
        Steps[Steps.Count-1].TargetGO = GameObject.Find("PLT");
        Steps[Steps.Count-1].TargetName = "PLT";
        Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
        Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission01_05", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f);
        Steps[Steps.Count-1].AudioClipName = "destroy";
    }
}
