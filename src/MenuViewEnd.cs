using UnityEngine;

/// <summary>
/// The game over view (Level.GameOver): shows the defeat's message (Level.EndMessage);
/// Restart, Home and Replay do as in the Win view.
/// </summary>
public class MenuViewEnd : MenuView
{
	public UILabel Message;

	public override void InitView()
	{
		base.InitView();
		Message.text = Level.ActiveLevel.EndMessage;
	}
}
