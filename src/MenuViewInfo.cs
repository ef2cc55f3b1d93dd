using UnityEngine;

/// <summary>
/// Pagine di aiuto (figli "Page1", "Page2"...): mostra da currentPage fino a lastPage, poi torna
/// al gioco (resumeImmediate) o alla pausa.
/// </summary>
public class MenuViewInfo : MenuView
{
	public static int currentPage = 1;
	public static int lastPage = 6;
	public static bool resumeImmediate;

	public override void InitView()
	{
		base.InitView();
		ShowPage();
	}

	public void Next()
	{
		if (currentPage < lastPage) {
			currentPage++;
			ShowPage();
		} else {
			Back();
		}
	}

	public void Previous()
	{
		if (currentPage > 1) {
			currentPage--;
			ShowPage();
		}
	}

	public void Back()
	{
		if (resumeImmediate) {
			InputManager.ActiveInputManager.SetResumed();
		} else {
			MenuMaster.instance.LoadView("Pause");
		}
	}

	void ShowPage()
	{
		foreach (Transform page in transform) {
			if (page.name.StartsWith("Page")) {
				page.gameObject.SetActive(page.name == "Page" + currentPage);
			}
		}
	}
}
