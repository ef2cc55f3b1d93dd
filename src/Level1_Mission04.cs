/*
 * Defines this mission in Awake as a list of steps appended to Steps: take off toward waypoint
 * WPT1, fly to WPT1, start the action2 music, destroy the group at WPT1, a second music step, and
 * land near LND1. Targets are resolved with GameObject.Find at Awake time, so the named objects
 * must already be active in the scene.
 */
using UnityEngine;

public class Level1_Mission04 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		this.BriefingText = Localization.Get("msg_level1mission04_00");
		this.Steps.Add(new LevelStep_TakeOffCarrier());
		// Steps[Steps.Count - 1] refers to the step added on the line above, so keep each block of
		// assignments right after its Add.
		this.Steps[this.Steps.Count - 1].TargetName = "WPT1";
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		this.Steps[this.Steps.Count - 1].Distance = 500f;
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission04_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		this.Steps[this.Steps.Count - 1].AudioClipName = "takeoff";
		// This fly-to step sets no MessageBriefing but does add the flytotarget audio clip. Its
		// Distance is 2000, against 500 on the takeoff step for the same WPT1 target.
		this.Steps.Add(new LevelStep_FlyTo());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		this.Steps[this.Steps.Count - 1].TargetName = "WPT1";
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission04_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		this.Steps[this.Steps.Count - 1].Distance = 2000f;
		this.Steps[this.Steps.Count - 1].AudioClipName = "flytotarget";
		this.Steps.Add(new LevelStep_PlayMusic("action2"));
		this.Steps.Add(new LevelStep_DestroyGroup());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		this.Steps[this.Steps.Count - 1].TargetName = "WPT1";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_destroy");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission04_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		this.Steps[this.Steps.Count - 1].AudioClipName = "destroytargets";
		this.Steps.Add(new LevelStep_PlayMusic(string.Empty));
		this.Steps.Add(new LevelStep_LandingNear());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		this.Steps[this.Steps.Count - 1].TargetName = "LND1";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonzone");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission04_04", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		this.Steps[this.Steps.Count - 1].AudioClipName = "land";
		// Landing is the last step added here, and nothing is appended after it.
		this.Steps[this.Steps.Count - 1].Distance = 100f;
	}
}
