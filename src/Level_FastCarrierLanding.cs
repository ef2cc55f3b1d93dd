/*
 * Builds a timed challenge: fly to within 500 of the Carrier, then land on it. Winning saves the
 * elapsed LevelTime as the score of the selected play box.
 */
using UnityEngine;

public class Level_FastCarrierLanding : Level_Challenge {

	protected override void Awake() {
		base.Awake();
		
		BriefingText = Localization.Get("challengeFastLandingDescr");
		
		var step = new LevelStep_FlyTo();
		step.TargetGO = GameObject.Find("Carrier");
		step.TargetName = "CAR";
		step.MessageBriefing = Localization.Get("msg_flytocarrier");
		step.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		// The 500 approach radius is far tighter than the 3000 used in the replay carrier landing,
		// so the landing phase begins closer to the ship.
		step.Distance = 500.0f;
		step.AudioClipName = "flycarrier";
		Steps.Add(step);
		
		var step2 = new LevelStep_LandingCarrier();
		step2.TargetGO = GameObject.Find("Carrier");
		step2.TargetName = "CAR";
		step2.MessageBriefing = Localization.Get("msg_landoncarrier");
		step2.Message = TextMessageEntity.CreateLocalized("msg_clearedland", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		step2.AudioClipName = "land";
		Steps.Add(step2);
	}

	public override void Win() {
		// The score is saved before base.Win() runs. This means the saved time is the value
		// LevelTime holds before any base win handling.
		Master.SelectedPlayBox.SaveScore(LevelTime);
		base.Win();
	}
}
