using System.Collections;
using UnityEngine;

/// <summary>
/// Dissolvenza di una vista: la porta a trasparente, chiama il suo CrossFadeMiddle (dove la vista
/// scambia i pannelli) e la riporta visibile. Usa il tempo reale, così funziona anche in pausa.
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
