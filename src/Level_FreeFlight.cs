/*
 * Sets up a replay level with one free-flight step, with a briefing, message and audio clip but no
 * target or distance.
 */
using UnityEngine;

public class Level_FreeFlight : Level_Replay
{
	
	protected override void Awake()
	{
		base.Awake();
		BriefingText = Localization.Get("msg_freeflight");
		// No TargetGO, TargetName or Distance is assigned, so the step keeps its type's defaults.
		var step = new LevelStep_FreeFlight();
		step.MessageBriefing = Localization.Get("msg_freeflight");
		step.Message = TextMessageEntity.CreateLocalized("msg_freeflight", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		step.AudioClipName = "freeflight";
		Steps.Add(step);
	}
}
