/*
 * Sets up a challenge that follows DEL7 and then flies to within 200 of it, saving the average
 * altitude as the play box score on a win.
 */
using UnityEngine;

public class Level_FollowLow : Level_Challenge
{
	public GameObject DEL7;
	
	protected override void Awake()
	{	
		base.Awake();
		
		BriefingText = Localization.Get("challengeFollowLowDescr");
		
		Steps.Add(new LevelStep_Follow());
		Steps[Steps.Count - 1].TargetGO = DEL7;
		Steps[Steps.Count - 1].TargetName = "DEL7";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_followdel7");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_followdel7", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].Distance = 500.0f;
		
		Steps.Add(new LevelStep_FlyTo());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("DEL7");
		Steps[Steps.Count - 1].TargetName = "DEL7";
		Steps[Steps.Count - 1].Distance = 200.0f;
	}
	
	void FollowCompleted()
	{
		// Completes the current step only when it is a LevelStep_Follow; otherwise the call does
		// nothing.
		if(CurrentStep is LevelStep_Follow)
		(CurrentStep as LevelStep_Follow).Complete();
	}

	public override void Win ()
	{
		// The score is saved before base.Win runs.
		Master.SelectedPlayBox.SaveScore(AltitudeAvg);
		base.Win ();
	}

}
