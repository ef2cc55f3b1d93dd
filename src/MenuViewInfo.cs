using UnityEngine;

/// <summary>
/// Help pages (children "Page1", "Page2"...): shows from currentPage to lastPage, then returns
/// to the game (resumeImmediate) or to the pause.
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
