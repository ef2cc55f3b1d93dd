using System.Collections;
using UnityEngine;

/// <summary>
/// A view's cross fade: fades it out, calls its CrossFadeMiddle (where the view
/// swaps its panels) and fades it back in. It uses real time, so it works in pause too.
/// </summary>
public class MenuCrossFade : MonoBehaviour
{
	public UIPanel Panel;
	public float Duration = 0.2f;													// Durata di ciascuna metà della dissolvenza

	public void CrossFade()
	{
		StopAllCoroutines();
		StartCoroutine(Fade());
	}

	IEnumerator Fade()
	{
		for (float start = Time.realtimeSinceStartup; Time.realtimeSinceStartup - start < Duration; ) {
			Panel.alpha = 1 - (Time.realtimeSinceStartup - start) / Duration;
			yield return null;
		}
		Panel.alpha = 0;
		SendMessage("CrossFadeMiddle", SendMessageOptions.DontRequireReceiver);
		for (float start = Time.realtimeSinceStartup; Time.realtimeSinceStartup - start < Duration; ) {
			Panel.alpha = (Time.realtimeSinceStartup - start) / Duration;
			yield return null;
		}
		Panel.alpha = 1;
	}
}
