using System.Collections;
using UnityEngine;

/// <summary>
/// The chosen box's intro message (Master.SelectedPlayBox): writes the title and description
/// with GUIMessageIntro and, when the message closes, shows the loading screen (in the
/// menu) or the view View (at the end of a mission, the debriefing).
/// </summary>
public class IntroMessage : MonoBehaviour
{
	public GUIMessageIntro Message;
	public float ReadTime = 2f;													// Secondi di lettura dopo la scrittura del testo
	public string View = string.Empty;											// Vista che si apre alla chiusura; vuota: il caricamento

	public void LoadIntroMessage()
	{
		PlayBox pb = Master.SelectedPlayBox;
		string text = string.Format("{0}\n{1}\n\n{2}", pb.TitleAndNumber, pb.BoxTitle, pb.BoxDescription);
		Message.DisplayMessage(text, text.Length / Message.CharsPerSecond + ReadTime);
		StopAllCoroutines();
		StartCoroutine(WaitMessage());
	}

	IEnumerator WaitMessage()
	{
		// GUIMessageIntro hides itself when its duration is over
		while (Message.gameObject.activeSelf) {
			yield return null;
		}
		if (string.IsNullOrEmpty(View)) {
			MenuMaster.instance.Loading.SetActive(true);
		} else {
			MenuMaster.instance.LoadViewImmediate(View);
		}
	}
}
