/*
 * Builds a training level with one destroy step per entry in Targets, in array order, each briefed
 * with the target's name, and saves the elapsed level time as the score on winning.
 */
using UnityEngine;

public class Level_TrainingDestroy : Level_Challenge {
	public GameObject[] Targets;

	protected override void Awake(){
		base.Awake();
		BriefingText = Localization.Get("challengeTrainingDestroyDescr");
		// Every entry must be non-null, because its name feeds the step and the briefing text.
		foreach(GameObject target in Targets)
		{
			Steps.Add(new LevelStep_Destroy());
			Steps[Steps.Count-1].TargetGO=target;
			Steps[Steps.Count-1].TargetName=target.name;
			Steps[Steps.Count-1].MessageBriefing=string.Format(Localization.Get("msg_destroytarget"),target.name);
			Steps[Steps.Count-1].Message=TextMessageEntity.CreateLocalized(string.Format(Localization.Get("msg_destroytarget"),target.name), TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		}
	}

	/// <summary>
	/// Saves the level time, not points, before the base win runs.
	/// </summary>
	public override void Win(){
		//save the total time for this challenge
		Master.SelectedPlayBox.SaveScore(LevelTime);
		base.Win();
	}
}
