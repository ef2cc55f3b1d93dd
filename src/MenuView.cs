using UnityEngine;

/// <summary>
/// Base delle viste del menu: una vista si mostra con InitView e si nasconde con CloseView.
/// </summary>
public class MenuView : MonoBehaviour
{
	public virtual void InitView()
	{
		gameObject.SetActive(true);
	}

	public virtual void CloseView()
	{
		gameObject.SetActive(false);
	}
}
