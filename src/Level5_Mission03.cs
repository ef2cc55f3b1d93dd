/*
 * Defines one mission as an ordered list of steps built once in Awake, then checks for loss
 * conditions on every physics tick. The player takes off from the carrier toward WPT1 and flies to
 * it. Next comes the group attack at WPT1 with "action2" music, a music step with an empty name,
 * the seal release at REL, and the destruction of CRG2 and then CRG3. FixedUpdate ends the mission
 * when the OIL1 element is destroyed. It also ends it when the aircraft is on the ground at step
 * index 4 while the game is playing.
 */
using UnityEngine;

public class Level5_Mission03 : Level_Mission 
{
	public DestroyableElement OIL1;
	
	protected override void Awake()
	{
		base.Awake();

		BriefingText = Localization.Get("msg_level5mission03_00");
		
		Steps.Add(new LevelStep_TakeOffCarrier());
		// Every assignment below goes to Steps[Steps.Count - 1], the step just added, so these
		// lines must stay after their Add and before the next Add.
		Steps[Steps.Count - 1].TargetName = "WPT1";
		// GameObject.Find returns null when no active object has this name, so WPT1 must exist and
		// be active when Awake runs.
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count - 1].Distance = 500.0f;
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission03_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].AudioClipName = "takeoff";

		Steps.Add(new LevelStep_FlyTo());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count - 1].TargetName = "WPT1";
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].AudioClipName = "flynextwaypoint";
		Steps[Steps.Count - 1].Distance = 1500.0f;
		
		Steps.Add(new LevelStep_PlayMusic("action2"));

		Steps.Add(new LevelStep_DestroyGroup());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count - 1].TargetName = "WPT1";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_destroy");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission03_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].AudioClipName = "destroytargets";
		
		Steps.Add(new LevelStep_PlayMusic(string.Empty));

		Steps.Add(new LevelStep_ReleaseSeals());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("REL");
		Steps[Steps.Count - 1].TargetName = "REL";
		Steps[Steps.Count - 1].Distance = 15.0f;
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("challengeReleaseSealsDescr");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission03_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);

		Steps.Add(new LevelStep_Destroy());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("CRG2");
		Steps[Steps.Count - 1].TargetName = "CRG2";
		// The briefing and the on-screen message are built from the same localized format string,
		// with the target name passed as its format argument.
		Steps[Steps.Count - 1].MessageBriefing = string.Format(Localization.Get("msg_destroytarget"), "CRG2");
		Steps[Steps.Count - 1].Message = TextMessageEntity.Create(string.Format(Localization.Get("msg_destroytarget"), "CRG2"), TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].AudioClipName = "destroy";

		Steps.Add(new LevelStep_Destroy());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("CRG3");
		Steps[Steps.Count - 1].TargetName = "CRG3";
		Steps[Steps.Count - 1].MessageBriefing = string.Format(Localization.Get("msg_destroytarget"), "CRG3");
		Steps[Steps.Count - 1].Message = TextMessageEntity.Create(string.Format(Localization.Get("msg_destroytarget"), "CRG3"), TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].AudioClipName = "destroy";
	}
	
	protected override void FixedUpdate ()
	{
		// The base update runs before both loss checks below on each physics tick.
		base.FixedUpdate();
		// if the oil tanker is destroyed
		if(OIL1.Destroyed)
		{
			GameOver(Localization.Get("msg_level5mission03_04"));
		}
		
		// landing at this stage of the mission is game over
		if( Master.GameState == eGameState.PLAYING)
			if( CurrentStepIndex == 4 && ActiveAircraft.Stato == eAereoState.ATERRA)
		{
			GameOver(Localization.Get("msg_landedfailed"));
		}
	}
}
