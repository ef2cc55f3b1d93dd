/// <summary>
/// A scenario of the game: its id in the store and the scene that holds it.
/// </summary>
public class ScenarioItem
{
	public string ID;
	public string Scene;

	public ScenarioItem(string _ID, string _Scene)
	{
		ID = _ID;
		Scene = _Scene;
	}
}
