/*
 * Sets up a free-flight level that has a single step, which carries the msg_freeflight message and
 * no target object.
 */
using UnityEngine;

public class Level_Scenario : Level
{
	protected override void Awake()
	{
		base.Awake();
		GameObject takeoffTag = Level.FindGO(GameObject.Find("ARP1"), "TakeoffTag");
		LevelStep step = new LevelStep();
		step.TargetName = string.Empty;
		step.Message = TextMessageEntity.CreateLocalized("msg_freeflight", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		this.Steps.Add(step);
	}
}
