/*
 * Builds a scripted mission as an ordered list of steps: follow the aircraft DEL7, show help at
 * LND1, start music, destroy the WPT1 group, land near LND1 and release seals there. Awake fills
 * the Steps list. StartMission hides two weapon controls, pauses input and opens the Info view.
 * FixedUpdate ends the game whenever the player is more than 3000 units from DEL7.
 */
using UnityEngine;

public class Level1_Mission01 : Level_Mission
{
	public GameObject DEL7;

	protected override void Awake()
	{
		base.Awake();
		BriefingText = Localization.Get("msg_level1mission01_00");
		Steps.Add(new LevelStep_Follow());
		// Each setting below writes to the step just added through Steps.Count - 1, so it must
		// come after that step's own Add call.
		Steps[Steps.Count - 1].TargetGO = DEL7;
		Steps[Steps.Count - 1].TargetName = "DEL7";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_followdel7");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission01_01");
		// The follow radius is 2000, while FixedUpdate fails the mission only beyond 3000.
		Steps[Steps.Count - 1].Distance = 2000f;
		Steps.Add(new LevelStep_ShowHelp(4, 6));
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		Steps[Steps.Count - 1].TargetName = "LND1";
		Steps.Add(new LevelStep_PlayMusic("action1"));
		Steps.Add(new LevelStep_DestroyGroup());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count - 1].TargetName = "WPT1";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_destroy");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission01_02");
		Steps[Steps.Count - 1].AudioClipName = "destroytargets";
		Steps.Add(new LevelStep_LandingNear());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		Steps[Steps.Count - 1].TargetName = "LND1";
		Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_landonzone");
		Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_level1mission01_03");
		Steps[Steps.Count - 1].AudioClipName = "land";
		Steps[Steps.Count - 1].Distance = 100f;
		Steps.Add(new LevelStep_ReleaseSeals());
		Steps[Steps.Count - 1].TargetGO = GameObject.Find("LND1");
		Steps[Steps.Count - 1].TargetName = "LND1";
		Steps[Steps.Count - 1].Distance = 100f;
	}

	public override void StartMission()
	{
		base.StartMission();
		SingleControls["FireMissile"].gameObject.SetActive(false);
		SingleControls["FireFlares"].gameObject.SetActive(false);
		InputManager.ActiveInputManager.SetPaused();
		MenuViewInfo.currentPage = 1;
		MenuViewInfo.lastPage = 3;
		MenuViewInfo.resumeImmediate = true;
		MenuMaster.instance.LoadView("Info");
	}

	private void FollowCompleted()
	{
		// Does nothing unless the active step is a follow step, because for any other step type
		// the cast yields null.
		LevelStep_Follow followStep = CurrentStep as LevelStep_Follow;
		if (followStep != null)
		{
			followStep.Complete();
		}
	}

	protected override void FixedUpdate()
	{
		base.FixedUpdate();
		// This check has no step-index condition, so the 3000 limit applies from the very first
		// step on.
		if (Vector3.Distance(DEL7.transform.position, ActiveAircraft.transform.position) > 3000f)
		{
			Level.ActiveLevel.GameOver(Localization.Get("msg_followfailed"));
		}
	}
}
