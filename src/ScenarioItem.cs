/// <summary>
/// Uno scenario del gioco: il suo identificativo nello store e la scena che lo contiene.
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
