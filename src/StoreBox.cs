using UnityEngine;

/// <summary>
/// A pack of the store (a scenario or a set of scenarios) with title, description and Buy.
/// </summary>
public class StoreBox : MonoBehaviour
{
	public UILabel LblTitle;
	public UILabel LblDescription;

	string productID;

	public void LoadItem(string id)
	{
		productID = id;
		name = id;
		LblTitle.text = Localization.Get(string.Format("store{0}Title", id));
		LblDescription.text = Localization.Get(string.Format("store{0}Descr", id));
	}

	// The purchase goes through the StoreManager: the scenario unlocks only once paid
	public void Buy()
	{
		StoreManager.instance.PurchaseProduct(productID);
	}
}
