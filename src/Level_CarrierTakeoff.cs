/*
 * Sets up a two-step replay level in Awake: take off from the Carrier, then free flight. Both
 * steps target the Carrier object, which is found by name.
 */
using UnityEngine;

public class Level_CarrierTakeoff : Level_Replay
{
	
	protected override void Awake()
	{
		base.Awake();
		
		BriefingText = Localization.Get("carriertakeoffdesc");
		
		// TargetName is set before TargetGO here, the reverse of the landing levels. Both values
		// are in place before the step is added.
		var step = new LevelStep_TakeOffCarrier();
		step.TargetName = "CAR";
		step.TargetGO = GameObject.Find("Carrier");
		// Unlike the missions, the take-off distance of 1000 is measured against the Carrier
		// itself rather than a waypoint.
		step.Distance = 1000.0f;
		step.MessageBriefing = Localization.Get("msg_takeoffcarrier");
		step.Message = TextMessageEntity.CreateLocalized("msg_takeoffcarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		step.AudioClipName = "takeoff";
		Steps.Add(step);
		
		// Free flight still receives the carrier as its target.
		var step2 = new LevelStep_FreeFlight();
		step2.TargetName = "CAR";
		step2.TargetGO = GameObject.Find("Carrier");
		step2.MessageBriefing = Localization.Get("msg_freeflight");
		step2.Message = TextMessageEntity.CreateLocalized("msg_freeflight", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		step2.AudioClipName = "freeflight";
		Steps.Add(step2);
	}
}
