/*
 * Variant where DEL7 is already airborne: Awake places it at a fixed point and heading, builds
 * follow, music, destroy-WPT1, music, landing and seal-release steps, and starts DEL7 moving at
 * once. FixedUpdate ends the game if the player is over 3000 units from DEL7 after the first step.
 */
using UnityEngine;

public class Level1_Mission05 : Level_Mission
{
	public GameObject DEL7;

	protected override void Awake()
	{
		base.Awake();
		BriefingText = Localization.Get("msg_level1mission05_00");
		// Places DEL7 at world point (5410, 1148, 2980), turned -41 degrees about Y, before any
		// step runs.
		DEL7.GetComponent<TrajectoryControllerAircraft>().SetPosition(null, new Vector3(5410f, 1148f, 2980f), new Vector3(0f, -41f, 0f));
		Steps.Add(new LevelStep_Follow());
		Steps[Steps.Count - 1].TargetGO = DEL7;
		Steps[Steps.Count - 1].TargetName = "DEL7";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_followdel7");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission05_01");
		Steps[Steps.Count - 1].Distance = 2000f;
		Steps.Add(new LevelStep_PlayMusic("action1"));
		Steps.Add(new LevelStep_DestroyGroup());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count - 1].TargetName = "WPT1";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_destroy");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission05_02");
		Steps[Steps.Count - 1].AudioClipName = "destroytargets";
		Steps.Add(new LevelStep_PlayMusic(string.Empty));
		Steps.Add(new LevelStep_LandingNear());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		Steps[Steps.Count - 1].TargetName = "LND1";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonzone");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission05_03");
		Steps[Steps.Count - 1].AudioClipName = "land";
		// Both landing and seal release use a 50-unit radius around LND1, half the 100 used in the
		// first mission.
		Steps[Steps.Count - 1].Distance = 50f;
		Steps.Add(new LevelStep_ReleaseSeals());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		Steps[Steps.Count - 1].TargetName = "LND1";
		Steps[Steps.Count - 1].Distance = 50f;
		// Called directly rather than through Invoke, so DEL7 gets its first target and a speed of
		// 115 during Awake, with no delay.
		startDEL7();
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
		DEL7.transform.parent = null;
	}

	protected override void FixedUpdate()
	{
		base.FixedUpdate();
		// Index 0 is the follow step, so the distance check is off while following and holds from
		// the music step on.
		if (CurrentStepIndex > 0 && Vector3.Distance(DEL7.transform.position, ActiveAircraft.transform.position) > 3000f)
		{
			Level.ActiveLevel.GameOver(Localization.Get("msg_followfailed"));
		}
	}
}
