/*
 * Builds a one-step challenge of landing at the LND1 zone within 50. Winning saves Score to the
 * selected play box before base.Win() runs.
 */
using UnityEngine;

public class Level_LandingPoint : Level_Challenge
{
	protected override void Awake() {
		base.Awake();
		
		BriefingText = Localization.Get("msg_landingpoint");
		
		Steps.Add(new LevelStep_LandingPoint());
		Steps[Steps.Count-1].TargetGO = GameObject.Find("LND1");
		Steps[Steps.Count-1].TargetName = "LND1";
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_landonzone");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_landonzone", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);
		Steps[Steps.Count-1].AudioClipName = "land";
		// A radius of 50 is looser than the 15 used for the zone landing in Level 5 mission 06.
		Steps[Steps.Count-1].Distance = 50.0f;

	}

	public override void Win() {
		// Unlike the fast carrier landing, this challenge saves Score, not LevelTime.
		Master.SelectedPlayBox.SaveScore(Score);
		base.Win();
	}
}
