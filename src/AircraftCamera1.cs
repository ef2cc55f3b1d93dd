/*
 * Mounts the main camera on this object but keeps its old offset, then each frame zooms by raycast
 * distance and eases the field of view and offset toward their targets.
 */
using UnityEngine;

public class AircraftCamera1 : AircraftCamera {
	
	public override void Init()
	{
        FieldOfView = 20;
		
		Level.ActiveLevel.MainCamera.transform.parent = transform;
		Level.ActiveLevel.MainCamera.transform.localEulerAngles = Vector3.zero;
		enabled = true;
	}
	
	void Update()
    {
        int mask = 1 << 4 | 1 << 15;
        RaycastHit hit;
        if (Physics.Raycast(new Ray(transform.position,transform.forward), out hit, 700, mask))
        {
            float dist = Vector3.Distance(hit.point, transform.position);
            // The zoom widens as the hit gets farther: a hit at 350 gives 32 - 7.5 = 24.5, and a
            // hit at 700 gives 17, the same as a miss.
            FieldOfView = 32 - Mathf.Clamp(dist / 700 * 15, 0, 15);
        }
        else
        {
            FieldOfView = 17;
        }
		
		// With no children left, updates stop, though this frame still finishes.
		if(transform.childCount==0)
		{
			enabled = false;	
		}
		
		Level.ActiveLevel.MainCamera.camera.fieldOfView = Mathf.Lerp(Level.ActiveLevel.MainCamera.camera.fieldOfView,FieldOfView,Time.deltaTime*3);    

		Level.ActiveLevel.AircraftCamera.camera.fieldOfView = Level.ActiveLevel.MainCamera.camera.fieldOfView;
		// This eases the offset that Init left in place.
		Level.ActiveLevel.MainCamera.transform.localPosition = Vector3.Lerp(Level.ActiveLevel.MainCamera.transform.localPosition,Vector3.zero,Time.deltaTime*5);
	}
}
