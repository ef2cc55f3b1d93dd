using UnityEngine;

/// <summary>
/// Un pacchetto dello store (uno scenario o un insieme di scenari) con titolo, descrizione e Buy.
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

	// L'acquisto passa dallo StoreManager: lo scenario si sblocca solo a pagamento avvenuto
	public void Buy()
	{
		StoreManager.instance.PurchaseProduct(productID);
	}
}
