/*
 * Builds a mission as a fixed sequence of steps, appended to the inherited Steps list during
 * Awake: fly to within 1500 of WPT1, call for the "action2" music, destroy the group at WPT1, call
 * for music with an empty name, then fly to within 1000 of the Carrier. Each step gets a scene
 * target, a localized message, an audio clip name and, for fly steps, a distance.
 */
using UnityEngine;

public class Level5_Mission02 : Level_Mission {
	
	public Level5_Mission02() {
	}

	protected override void Awake() {
		// The base setup runs before any step is appended here.
		base.Awake();

		BriefingText = Localization.Get("msg_level5mission02_00");
		
		Steps.Add(new LevelStep_FlyTo());
		// Steps[Steps.Count-1] addresses the step just added, so each property block must come
		// straight after its own Add. If no active scene object is named WPT1, GameObject.Find
		// returns null and the step gets a null target.
		Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count-1].TargetName = "WPT1";
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "flytotarget";
		Steps[Steps.Count-1].Distance = 1500.0f;

		Steps.Add(new LevelStep_PlayMusic("action2"));
		
		Steps.Add(new LevelStep_DestroyGroup());
		// WPT1 is looked up again here rather than reused from the fly step. Both lookups return
		// the same object while it is active.
		Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count-1].TargetName = "WPT1";
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level5mission02_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "destroytargets";
		
		Steps.Add(new LevelStep_PlayMusic(string.Empty));
		
		// The last step is built in a local variable and added only after its fields are set,
		// which gives the same result as the Count-1 pattern.
		var step = new LevelStep_FlyTo();
		step.TargetGO = GameObject.Find("Carrier");
		step.TargetName = "CAR";
		step.MessageBriefing = Localization.Get("msg_flytocarrier");
		step.Message = TextMessageEntity.CreateLocalized("msg_level5mission02_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		step.Distance = 1000.0f;
		step.AudioClipName = "flycarrier";
		Steps.Add(step);
	}
}
