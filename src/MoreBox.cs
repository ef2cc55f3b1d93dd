using UnityEngine;

/// <summary>
/// Un gioco dell'elenco "more games": icona, titolo, testo e il link che si apre al tap.
/// </summary>
public class MoreBox : MonoBehaviour
{
	public UISprite SprIcon;
	public UILabel LblTitle;
	public UILabel LblText;

	string link;

	public void LoadItem(string icon, string title, string text, string _link)
	{
		name = icon;
		SprIcon.spriteName = icon;
		LblTitle.text = title;
		LblText.text = text;
		link = _link;
	}

	public void Open()
	{
		Application.OpenURL(link);
	}
}
