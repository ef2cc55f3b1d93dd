/*
 * Chooses a shadow distance from how near the camera is to the active carrier, rechecks on a
 * timer, and applies it before each cull.
 */
using UnityEngine;
public class ShadowsQualityCameraCarrier : ShadowsQualityCamera
{
	private float currentValue;

	public float CarrierDistance=400;
	public float OnCarrierShadowDistance=400;

	private void Awake()
	{
		currentValue = OnCarrierShadowDistance;
		checkCarrierDistance();
	}

	public void Start()
	{
		Invoke("checkCarrierDistance",2);
	}
	protected override void OnPreCull()
	{
		//渲染之前赋值Shadowsdistance到QualitySettings（以达到提高帧数）
		QualitySettings.shadowDistance=currentValue;
	}

	private void checkCarrierDistance()
	{
		// Without a level or carrier, it retries every second.
		if(Level.ActiveLevel==null||Level.ActiveLevel.ActiveCarrier==null)
		{
			Invoke("checkCarrierDistance",1);
			return;
		}
		float dis=Vector3.Distance(this.transform.position,Level.ActiveLevel.ActiveCarrier.transform.position);
		if(dis<CarrierDistance)
		{	
			currentValue=this.OnCarrierShadowDistance;
		}
		else
		{
			currentValue=this.value;
		}
		// The next check waits longer when farther away: 1000 units gives 5 seconds, and anything
		// under 200 gives 1 second.
		Invoke("checkCarrierDistance",Mathf.Max(1,(dis)/200));
	}
	
}
