/*
 * Builds a mission that starts and ends away from the carrier. The player takes off toward WPT1
 * (distance 500), flies to within 1500 of WPT1, and the "action2" music is requested. The group at
 * WPT1 is then destroyed and music is requested with an empty name. The last step lands near the
 * LND1 zone with a distance of 15 instead of returning to the carrier. Steps are appended in that
 * sequence to Steps, and each is configured through Steps[Steps.Count-1] right after its Add.
 */
using UnityEngine;

public class Level5_Mission06 : Level_Mission {
	
	public Level5_Mission06() {
	}

	protected override void Awake() {
		base.Awake();

		BriefingText = Localization.Get("msg_level5mission06_00");
		
		// The take-off step names WPT1 as its target, so the Carrier object is never looked up in
		// this mission.
		Steps.Add(new LevelStep_TakeOffCarrier());
		Steps[Steps.Count-1].TargetName = "WPT1";
		Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count-1].Distance = 500.0f;
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission06_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "takeoff";
		
		Steps.Add(new LevelStep_FlyTo());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count-1].TargetName = "WPT1";
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "flytotarget";
		// The approach distance here is 1500, wider than the 1000 used in the Level 5 mission 04
		// setup for the same waypoint name.
		Steps[Steps.Count-1].Distance = 1500.0f;

		Steps.Add(new LevelStep_PlayMusic("action2"));
		
		Steps.Add(new LevelStep_DestroyGroup());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count-1].TargetName = "WPT1";
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission06_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "destroytargets";
		
		Steps.Add(new LevelStep_PlayMusic(string.Empty));
		
		// LND1 must exist as an active scene object when Awake runs, otherwise GameObject.Find
		// returns null for this landing target.
		Steps.Add(new LevelStep_LandingNear());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("LND1");
		Steps[Steps.Count-1].TargetName = "LND1";
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_landonzone");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission06_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "land";
		// The distance of 15 is two orders of magnitude tighter than the fly-to distances above.
		Steps[Steps.Count-1].Distance = 15.0f;
	}
}
