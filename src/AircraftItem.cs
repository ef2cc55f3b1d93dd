/// <summary>
/// An aircraft of the game: its model (a resource in Aircrafts/) and the kind of carrier it starts from.
/// </summary>
public class AircraftItem
{
	public string ID;
	public string CarrierType;

	public AircraftItem(string _ID, string _CarrierType)
	{
		ID = _ID;
		CarrierType = _CarrierType;
	}
}
