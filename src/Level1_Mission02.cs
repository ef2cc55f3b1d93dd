/*
 * Same mission pattern with a takeoff first: the player starts from LND1's position and heading,
 * then follows DEL7, hears music and help, destroys the WPT1 group and lands near LND2. Awake
 * builds the step list and schedules DEL7's departure eight seconds later. StartMission hides only
 * the missile control. FixedUpdate enforces the 3000-unit limit once the follow step is over.
 * MissileWarning shows a localized message for 8 seconds.
 */
using UnityEngine;

public class Level1_Mission02 : Level_Mission
{
	public GameObject DEL7;

	protected override void Awake()
	{
		base.Awake();
		BriefingText = Localization.Get("msg_level1mission02_00");
		// Found once and reused for both start position and angle. If no active LND1 exists, Find
		// returns null and the position read below throws.
		GameObject lnd1 = GameObject.Find("LND1");
		LevelStep_TakeOff takeOffStep = new LevelStep_TakeOff();
		takeOffStep.TargetName = "DEL7";
		takeOffStep.TargetGO = GameObject.Find("DEL7");
		takeOffStep.MessageBriefing = Localization.Get("msg_takeoff");
		takeOffStep.Message = TextMessageEntity.CreateLocalized("msg_level1mission02_01");
		takeOffStep.StartPosition = lnd1.transform.position;
		// Only the Y Euler angle is copied, so the start faces the same compass direction as the
		// landing zone.
		takeOffStep.StartAngle = lnd1.transform.eulerAngles.y;
		takeOffStep.Distance = 1000f;
		takeOffStep.AudioClipName = "takeoff";
		Steps.Add(takeOffStep);
		Steps.Add(new LevelStep_Follow());
		Steps[Steps.Count - 1].TargetGO = DEL7;
		Steps[Steps.Count - 1].TargetName = "DEL7";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_followdel7");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission02_02");
		Steps[Steps.Count - 1].Distance = 2000f;
		Steps.Add(new LevelStep_PlayMusic("action1"));
		Steps.Add(new LevelStep_ShowHelp(7, 7));
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		Steps[Steps.Count - 1].TargetName = "LND1";
		Steps.Add(new LevelStep_DestroyGroup());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count - 1].TargetName = "WPT1";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_destroy");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission02_04");
		Steps[Steps.Count - 1].AudioClipName = "destroytargets";
		Steps.Add(new LevelStep_LandingNear());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND2");
		Steps[Steps.Count - 1].TargetName = "LND2";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonzone");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission02_05");
		Steps[Steps.Count - 1].AudioClipName = "land";
		Steps[Steps.Count - 1].Distance = 100f;
		// Invoke calls the method by its string name after 8 seconds, so renaming startDEL7 would
		// stop DEL7 from leaving without any compile error.
		Invoke("startDEL7", 8f);
	}

	public override void StartMission()
	{
		base.StartMission();
		SingleControls["FireMissile"].gameObject.SetActive(false);
	}

	private void FollowCompleted()
	{
		LevelStep_Follow followStep = CurrentStep as LevelStep_Follow;
		if (followStep != null)
		{
			followStep.Complete();
		}
	}

	private void startDEL7()
	{
		DEL7.GetComponent<TrajectoryControllerAircraft>().SetNextTarget(0);
		DEL7.GetComponent<TrajectoryControllerAircraft>().SetTargetSpeed(115f);
		// Clearing the parent makes DEL7 move on its own in world space, and Unity keeps its
		// current world position.
		DEL7.transform.parent = null;
	}

	private void MissileWarning()
	{
		Level.ActiveLevel.GUIMessage.DisplayMessage(Localization.Get("msg_level1mission02_03"), 8f);
	}

	protected override void FixedUpdate()
	{
		base.FixedUpdate();
		// Index 0 is takeoff and 1 is follow, so the check starts at the music step (index 2),
		// after following is done.
		if (CurrentStepIndex > 1 && Vector3.Distance(DEL7.transform.position, ActiveAircraft.transform.position) > 3000f)
		{
			Level.ActiveLevel.GameOver(Localization.Get("msg_followfailed"));
		}
	}
}
