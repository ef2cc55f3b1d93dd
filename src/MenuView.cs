using UnityEngine;

/// <summary>
/// Base of the menu's views: a view is shown with InitView and hidden with CloseView.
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
