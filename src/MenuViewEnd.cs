using UnityEngine;

/// <summary>
/// Vista di fine gioco (Level.GameOver): mostra il messaggio della sconfitta (Level.EndMessage);
/// Restart, Home e Replay fanno come nella vista Win.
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
