/*
 * Builds a mission as an ordered list of steps in Awake, then watches one destroyable object for
 * failure each physics step. Awake sets the briefing text and appends the steps in order: fly to
 * WPT1, start background music, destroy the group at WPT1, then rope-rescue two SEALs at the
 * object named RES. Each step gets its target, briefing, message and audio clip before the next
 * step is added. FixedUpdate ends the mission with a game-over message once RES is destroyed.
 */
using Settings;
using UnityEngine;

public class Level3_Mission04: Level_Mission {
	/// <summary>
	/// Must be assigned before FixedUpdate runs, since its Destroyed flag is read there without a
	/// null check.
	/// </summary>
	public DestroyableElement RES;
	
	public Level3_Mission04() : base() {
		
	}
	
	protected override void Awake() {
        base.Awake();

		BriefingText = Localization.Get("msg_level3mission04_00");
		
		// STEP 1 : Fly to WPT1
		LevelStep_FlyTo step_flyto1 = new LevelStep_FlyTo();
		step_flyto1.TargetGO = GameObject.Find("WPT1");
		step_flyto1.TargetName = "WPT1";
		step_flyto1.MessageBriefing = Localization.Get("msg_flytotarget");
		step_flyto1.Message = TextMessageEntity.CreateLocalized("msg_flytotarget", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1, false);				
		step_flyto1.AudioClipName = "flytotarget";
		step_flyto1.Distance = 800;			
		Steps.Add(step_flyto1);
		
		
		// add background music
		Steps.Add(new LevelStep_PlayMusic("action1"));
		

		
		// STEP 3 : destroy the target group at WPT1
		Steps.Add(new LevelStep_DestroyGroup());
		// Steps[Steps.Count-1] is the step added just above, so adding another step between here
		// and the Add would send these settings to the wrong step.
		Steps[Steps.Count-1].TargetGO = GameObject.Find("WPT1");
		Steps[Steps.Count-1].TargetName = "WPT1";
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_destroy");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level3mission04_01", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1, false);		
		Steps[Steps.Count-1].AudioClipName = "destroytargets";					
		
		
		// STEP 4. rescue 2 friendly SEALs
		Steps.Add(new LevelStep_RopeRescueSeals(2));
		Steps[Steps.Count-1].TargetGO = GameObject.Find("RES");
		Steps[Steps.Count-1].TargetName = "RES";
		Steps[Steps.Count-1].MessageBriefing = Localization.Get("msg_roperescue");
		Steps[Steps.Count-1].Message = TextMessageEntity.CreateLocalized("msg_level3mission04_02", TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal, 1f, -1, false);		
		Steps[Steps.Count-1].AudioClipName = "rescue";		
	}

	protected override void FixedUpdate() {
	    base.FixedUpdate();

        // This check does not depend on which step is active, so losing RES ends the mission even
        // before the rescue step begins.
        if(RES.Destroyed) {
            GameOver(Localization.Get("msg_level3mission04_03"));
        }
	}
}
