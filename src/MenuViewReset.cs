/*
 * Reset confirmation: Reset clears stored preferences through Master, and both actions return to
 * Settings.
 */
using UnityEngine;

public class MenuViewReset : MenuView
{
	public void Back()
	{
		MenuMaster.instance.LoadView("Settings");
	}
		
	public void Reset()
	{
		Master.ResetPrefs();

		MenuMaster.instance.LoadView("Settings");
	}
}
