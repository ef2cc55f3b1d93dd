/*
 * Builds a carrier-launched strike mission in Awake. The player takes off toward WPT1 (distance
 * 500), flies to within 1000 of WPT1, and the "action2" music is requested. The group at WPT1 is
 * then destroyed, music is requested with an empty name, and the player returns to within 1000 of
 * the Carrier. Steps are appended in that sequence to the inherited Steps list, and each one gets
 * a target found by scene name, a localized message and an audio clip name.
 */
using UnityEngine;

public class Level5_Mission04 : Level_Mission {
	
	public Level5_Mission04() {
	}

	protected override void Awake() {
		base.Awake();

		BriefingText = Localization.Get("msg_level5mission04_00");
		
		// The take-off step is aimed at WPT1, not at the carrier. Its distance of 500 is half the
		// 1000 used by the next fly step to the same waypoint.
		Steps.Add(new LevelStep_TakeOffCarrier());
		Steps[Steps.Count-1].TargetName = "WPT1";
		Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
		// Every Steps[Steps.Count-1] assignment applies to the step added just above it, so
		// inserting an Add between these lines would move the settings onto the wrong step.
		Steps[Steps.Count-1].Distance = 500.0f;
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission04_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "takeoff";
		
		Steps.Add(new LevelStep_FlyTo());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count-1].TargetName = "WPT1";
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "flytotarget";
		Steps[Steps.Count-1].Distance = 1000.0f;

		Steps.Add(new LevelStep_PlayMusic("action2"));
		
		Steps.Add(new LevelStep_DestroyGroup());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count-1].TargetName = "WPT1";
		// The briefing and the on-screen message both use the key msg_level5mission04_02. The
		// other missions use the shared msg_destroy key for the briefing instead.
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_level5mission04_02");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission04_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "destroytargets";
		
		Steps.Add(new LevelStep_PlayMusic(string.Empty));
		
		// GameObject.Find returns null if no active object is named Carrier, and the step is then
		// added with a null target.
		var step = new LevelStep_FlyTo();
		step.TargetGO = GameObject.Find("Carrier");
		step.TargetName = "CAR";
		step.MessageBriefing = Localization.Get("msg_flytocarrier");
		step.Message = TextMessageEntity.CreateLocalized("msg_level5mission04_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		step.Distance = 1000.0f;
		step.AudioClipName = "flycarrier";
		Steps.Add(step);
	}
}
