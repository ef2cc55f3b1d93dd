/*
 * Builds a timed gate course from the Targets array and records the elapsed level time as the
 * score on winning.
 */
using UnityEngine;

public class Level_Slalom : Level_Challenge {
	public GameObject[] Targets;

	protected override void Awake(){
		base.Awake();
		
		BriefingText = Localization.Get("challengeSlalomDescr");
		// Adds one gate step per target in array order; every entry must be non-null, because its
		// name is read.
		foreach(GameObject target in Targets)
		{
			Steps.Add(new LevelStep_Gate());
			Steps[Steps.Count-1].TargetGO=target;
			Steps[Steps.Count-1].TargetName=target.name;
			Steps[Steps.Count-1].MessageBriefing=string.Format(Localization.Get("msg_flytotarget"),target.name);
		}
		
	}

	public override void Win(){
		//save the total time for this challenge
		Master.SelectedPlayBox.SaveScore(LevelTime);
		base.Win();
	}
}
