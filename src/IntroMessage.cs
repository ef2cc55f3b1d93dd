using System.Collections;
using UnityEngine;

/// <summary>
/// Messaggio di presentazione del box scelto (Master.SelectedPlayBox): scrive titolo e descrizione
/// con GUIMessageIntro e, quando il messaggio si chiude, mostra la schermata di caricamento (nel
/// menu) o la vista View (a fine missione, il riepilogo).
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
		// GUIMessageIntro si nasconde da solo allo scadere della durata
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
