/*
 * Sets up a two-step replay level in Awake: fly to within 3000 of the Carrier, then land on it.
 * Both steps look up the Carrier object by name separately.
 */
using UnityEngine;

public class Level_CarrierLanding : Level_Replay {

	protected override void Awake() {
		base.Awake();
		
		BriefingText = Localization.Get("carrierlandingdesc");
		
		var step = new LevelStep_FlyTo();
		step.TargetGO = GameObject.Find("Carrier");
		step.TargetName = "CAR";
		step.MessageBriefing = Localization.Get("msg_flytocarrier");
		step.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		// The 3000 approach distance is the widest carrier approach in these levels. The
		// fast-landing challenge uses 500.
		step.Distance = 3000.0f;
		step.AudioClipName = "flycarrier";
		Steps.Add(step);
		
		// The landing step sets no Distance, so it keeps whatever default its type provides.
		var step2 = new LevelStep_LandingCarrier();
		step2.TargetGO = GameObject.Find("Carrier");
		step2.TargetName = "CAR";
		step2.MessageBriefing = Localization.Get("msg_landoncarrier");
		step2.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		step2.AudioClipName = "land";
		Steps.Add(step2);
	}
}
