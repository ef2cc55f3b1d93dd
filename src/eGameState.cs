/// <summary>
/// Lists four game states: intro, playing, won and game over.
/// </summary>
public enum eGameState {
	INTRO,
	PLAYING,
	WIN,
	GAMEOVER
}
