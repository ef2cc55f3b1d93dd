/*
 * Builds this mission in Awake by appending configured LevelStep objects to the inherited Steps
 * list. The steps are: take off toward waypoint WPT1, fly to WPT1, start the action2 music, show
 * help at LND1, destroy the group at WPT1, a second music step, land near LND1, and rescue seals
 * there. Targets are looked up by name with GameObject.Find, so WPT1 and LND1 must exist and be
 * active when Awake runs, or TargetGO stays null.
 */
using UnityEngine;

public class Level1_Mission03 : Level_Mission
{
	protected override void Awake()
	{
		// Base setup runs first, and the steps below are appended after whatever it leaves in
		// Steps.
		base.Awake();
		this.BriefingText = Localization.Get("msg_level1mission03_00");
		this.Steps.Add(new LevelStep_TakeOffCarrier());
		// Each Steps[Steps.Count - 1] line configures the step added just above it. These
		// assignments must stay directly after their Add call, because another Add in between
		// would send them to the wrong step.
		this.Steps[this.Steps.Count - 1].TargetName = "WPT1";
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		this.Steps[this.Steps.Count - 1].Distance = 500f;
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission03_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		this.Steps[this.Steps.Count - 1].AudioClipName = "takeoff";
		this.Steps.Add(new LevelStep_FlyTo());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		this.Steps[this.Steps.Count - 1].TargetName = "WPT1";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_flytotarget");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission03_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		// This step uses the same WPT1 target as the takeoff step, but with Distance 2000 instead
		// of 500.
		this.Steps[this.Steps.Count - 1].Distance = 2000f;
		this.Steps.Add(new LevelStep_PlayMusic("action2"));
		// The help step points at the landing zone LND1, although the steps around it target WPT1.
		this.Steps.Add(new LevelStep_ShowHelp(8, 8));
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		this.Steps[this.Steps.Count - 1].TargetName = "LND1";
		this.Steps.Add(new LevelStep_DestroyGroup());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		this.Steps[this.Steps.Count - 1].TargetName = "WPT1";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_destroy");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission03_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		this.Steps[this.Steps.Count - 1].AudioClipName = "destroytargets";
		this.Steps.Add(new LevelStep_PlayMusic(string.Empty));
		this.Steps.Add(new LevelStep_LandingNear());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		this.Steps[this.Steps.Count - 1].TargetName = "LND1";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonzone");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission03_04", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		this.Steps[this.Steps.Count - 1].AudioClipName = "land";
		this.Steps[this.Steps.Count - 1].Distance = 100f;
		// The final step reuses LND1 and sets only an audio clip, with no Message or
		// MessageBriefing.
		this.Steps.Add(new LevelStep_RescueSeals());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		this.Steps[this.Steps.Count - 1].TargetName = "LND1";
		this.Steps[this.Steps.Count - 1].AudioClipName = "rescue";
	}
}
