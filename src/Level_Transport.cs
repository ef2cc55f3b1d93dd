using UnityEngine;

public class Level_Transport : Level_Challenge {

	public DestroyableElement OIL1;
	public GameObject FOR;

	protected override void Awake(){
		base.Awake();
		BriefingText = Localization.Get("msg_shiplanding");
		// FOR becomes a child of the carrier ship so it moves with it. The local offset is
		// relative to the ship.
		FOR.transform.parent=ActiveAircraft.goCarrierShip.transform;
		FOR.transform.localPosition=new Vector3(2f,8.8f,-72f);

		
		// The sequence is: reach CAR within 500, hook FOR by rope, come within 1000 of REL, switch
		// music, then release within 10 of REL.
		Steps.Add(new LevelStep_FlyTo());
		Steps[Steps.Count-1].TargetGO=GameObject.Find("CAR");//get vehicle on the flying deck
		Steps[Steps.Count-1].TargetName="CAR";//get vehicle on the flying deck
		Steps[Steps.Count-1].Message=TextMessageEntity.CreateLocalized("msg_level5mission05_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);;
		Steps[Steps.Count-1].Distance = 500;//shorter distance required
		Steps.Add(new LevelStep_RopeTake());
		Steps[Steps.Count-1].TargetGO=GameObject.Find("FOR");//get vehicle on the flying deck
		Steps[Steps.Count-1].TargetName="FOR";//get vehicle on the flying deck
		Steps[Steps.Count-1].MessageBriefing=Localization.Get("msg_level5mission05_02");
		Steps[Steps.Count-1].Message=TextMessageEntity.CreateLocalized("msg_level5mission05_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);;

		Steps.Add(new LevelStep_FlyTo());
		Steps[Steps.Count-1].TargetGO=GameObject.Find("REL");//get the release ship deck
		Steps[Steps.Count-1].TargetName="REL";//get the release ship deck
		Steps[Steps.Count-1].Message=TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);;
		Steps[Steps.Count-1].Distance = 1000;//shorter distance required

		// The music changes after the ship is reached and before the release.
		Steps.Add(new LevelStep_PlayMusic("action2"));

		Steps.Add(new LevelStep_RopeRelease());
		Steps[Steps.Count-1].TargetGO=GameObject.Find("REL");//get the release ship deck
		Steps[Steps.Count-1].TargetName="REL";//get the release ship deck
		Steps[Steps.Count-1].MessageBriefing=Localization.Get("msg_roperelease");
		Steps[Steps.Count-1].Message=TextMessageEntity.CreateLocalized("msg_roperelease", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1.0f, -1.0f, false, null, string.Empty);;
		Steps[Steps.Count-1].Distance = 10;//shorter distance required
		
	}

	public override void Win(){
		//save the total time for this challenge
		Master.SelectedPlayBox.SaveScore(LevelTime);
		base.Win();
	}
	
	protected override void FixedUpdate(){
		base.FixedUpdate();
		// Losing OIL1 ends the level. The null check lets the level run without it assigned.
		if (OIL1 != null && OIL1.Destroyed==true)
		{
			GameOver(Localization.Get("msg_level5mission03_04"));
		}
	}
}
