/*
 * Builds a rope mission in Awake and ends it in FixedUpdate when the OIL1 element is destroyed.
 * Before any step is made, the FOR object is attached to the carrier so that it moves with the
 * ship. The player flies to CAR and takes FOR on the rope. Then they fly to CHP1 and destroy it to
 * action music, fly on to CRG1, and release the load at REL within a distance of 10.
 */
using UnityEngine;

public class Level5_Mission05 : Level_Mission 
{
	public DestroyableElement OIL1;
	public GameObject FOR;
	
	protected override void Awake()
	{
		base.Awake();

		BriefingText = Localization.Get("msg_level5mission05_00");
		
		// Parenting FOR to the carrier ship makes it follow the carrier. Because the local
		// position is set after parenting, the offset (2, 8.8, -72) is measured in the ship's own
		// space.
		FOR.transform.parent = ActiveAircraft.goCarrierShip.transform;
		FOR.transform.localPosition = new Vector3(2f, 8.8f, -72f);

		Steps.Add(new LevelStep_FlyTo());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("CAR");
		Steps[Steps.Count - 1].TargetName = "CAR";
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission05_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].AudioClipName = "flycarrier";
		Steps[Steps.Count - 1].Distance = 500.0f;

		Steps.Add(new LevelStep_RopeTake());
		// The RopeTake step looks FOR up by name with GameObject.Find rather than using the FOR
		// field.
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("FOR");
		Steps[Steps.Count - 1].TargetName = "FOR";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_level5mission05_02");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission05_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);

		Steps.Add(new LevelStep_FlyTo());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("CHP1");
		Steps[Steps.Count - 1].TargetName = "CHP1";
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission05_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].AudioClipName = "flytotarget";
		Steps[Steps.Count - 1].Distance = 1000.0f;
		
		Steps.Add(new LevelStep_PlayMusic("action2"));
		
		Steps.Add(new LevelStep_Destroy());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("CHP1");
		Steps[Steps.Count - 1].TargetName = "CHP1";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_destroy");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_destroy", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].AudioClipName = "destroy";
		
		Steps.Add(new LevelStep_FlyTo());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("CRG1");
		Steps[Steps.Count - 1].TargetName = "CRG1";
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].AudioClipName = "flytotarget";
		Steps[Steps.Count - 1].Distance = 800.0f;

		Steps.Add(new LevelStep_RopeRelease());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("REL");
		Steps[Steps.Count - 1].TargetName = "REL";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_level5mission05_04");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level5mission05_04", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1, -1, false, null, string.Empty);
		Steps[Steps.Count - 1].Distance = 10f;
	}
	
	protected override void FixedUpdate ()
	{
		// The base update runs before the tanker check on each physics tick.
		base.FixedUpdate();
		// if the oil tanker is destroyed
		if(OIL1.Destroyed)
		{
			GameOver(Localization.Get("msg_level5mission03_04"));
		}
	}
}
