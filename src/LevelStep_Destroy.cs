using MiniJSON;
using UnityEngine;

/// <summary>
/// LevelStep to destroy the current target
/// </summary>
public class LevelStep_Destroy : LevelStep {
	protected DestroyableElement de;
	
	public override void Init(){
		base.Init();
		// If the target has no DestroyableElement, de stays null and this step never completes
		// itself.
		de=TargetGO.GetComponent<DestroyableElement>();
	}
	
	//Implement custom update to check whether the target has been destroyed
	public override void Update(){
		base.Update();
		//Destroyables might be missing, no script or not destroyed
		// A step not yet current has had no Init: its target's DestroyableElement is read here.
		if (de==null && TargetGO!=null) de=TargetGO.GetComponent<DestroyableElement>();
		if (de!=null && de.Destroyed==true){
			Accomplished=true;
			// Only the current step advances the level. A target destroyed out of order is marked
			// accomplished, and if the radar points at it, the radar moves to the current step
			// instead.
			if (Level.ActiveLevel.CurrentStep==this)
			{
				Level.ActiveLevel.NextStep();
			}
			else if (Level.ActiveLevel.RadarCurrentWaypoint!=null && Level.ActiveLevel.RadarCurrentWaypoint.Name==TargetName)
			{
				//Active waypoint is the destroyed one - update it if current step is not it (due to it has no waypoint or something)
				if (Level.ActiveLevel.CurrentStep!=null){
					Level.ActiveLevel.SetRadarTargetByID(Level.ActiveLevel.CurrentStep.TargetName);
				}
				else
				{ //no current step - get next one
					Level.ActiveLevel.NextRadarTarget();
				} 
			}
		}
	}
}
