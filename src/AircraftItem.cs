/// <summary>
/// Un aereo del gioco: il modello (risorsa in Aircrafts/) e il tipo di portaerei da cui parte.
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
