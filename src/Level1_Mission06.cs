/*
 * Builds a mission that has no takeoff step. It starts the action2 music, destroys the group at
 * WPT1, plays a second music step, lands near LND1 and rescues seals there, then flies back to the
 * carrier and lands on it. The first steps are configured through Steps[Steps.Count - 1] right
 * after each Add. The two carrier steps are filled in as locals and added only once complete.
 */
using UnityEngine;

public class Level1_Mission06 : Level_Mission
{
	protected override void Awake()
	{
		base.Awake();
		this.BriefingText = Localization.Get("msg_level1mission06_00");
		this.Steps.Add(new LevelStep_PlayMusic("action2"));
		this.Steps.Add(new LevelStep_DestroyGroup());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		this.Steps[this.Steps.Count - 1].TargetName = "WPT1";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_destroy");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission06_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		this.Steps[this.Steps.Count - 1].AudioClipName = "destroytargets";
		this.Steps.Add(new LevelStep_PlayMusic(string.Empty));
		this.Steps.Add(new LevelStep_LandingNear());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		this.Steps[this.Steps.Count - 1].TargetName = "LND1";
		this.Steps[this.Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonzone");
		this.Steps[this.Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission06_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		this.Steps[this.Steps.Count - 1].AudioClipName = "land";
		this.Steps[this.Steps.Count - 1].Distance = 100f;
		this.Steps.Add(new LevelStep_RescueSeals());
		this.Steps[this.Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		this.Steps[this.Steps.Count - 1].TargetName = "LND1";
		this.Steps[this.Steps.Count - 1].AudioClipName = "rescue";
		LevelStep_FlyTo flyToCarrier = new LevelStep_FlyTo();
		// The scene object is found by the name Carrier, but the step's TargetName is set to CAR,
		// so these two values differ for this target.
		flyToCarrier.TargetGO = GameObject.Find("Carrier");
		flyToCarrier.TargetName = "CAR";
		flyToCarrier.MessageBriefing = Localization.Get("msg_flytocarrier");
		// The same msg_flytocarrier key supplies both the briefing text and the message.
		flyToCarrier.Message = TextMessageEntity.CreateLocalized("msg_flytocarrier", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		flyToCarrier.Distance = 2000f;
		flyToCarrier.AudioClipName = "flycarrier";
		this.Steps.Add(flyToCarrier);
		// The carrier landing sets no Distance, unlike the fly-to step before it, and it is the
		// last step added.
		LevelStep_LandingCarrier landOnCarrier = new LevelStep_LandingCarrier();
		landOnCarrier.TargetGO = GameObject.Find("Carrier");
		landOnCarrier.TargetName = "CAR";
		landOnCarrier.MessageBriefing = Localization.Get("msg_landoncarrier");
		landOnCarrier.Message = TextMessageEntity.CreateLocalized("msg_level1mission06_03", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1f, false);
		landOnCarrier.AudioClipName = "land";
		this.Steps.Add(landOnCarrier);
	}
}
