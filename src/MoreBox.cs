using UnityEngine;

/// <summary>
/// A game of the "more games" list: icon, title, text and the link that a tap opens.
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
