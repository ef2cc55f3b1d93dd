using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A slide of the campaign: lists a MissionBox for each PlayBox of the scenario shown
/// (Master.Scenario) of the slide's kind. The slides are the Campaign view's tabs:
/// one is seen at a time, the one saved in "{Scenario}_tabSelected" (Level.LoadNextLevel moves it on).
/// </summary>
public class SlideScenario : MonoBehaviour
{
	public PlayBox.PlayBoxType Kind;											// Tipo di box elencati
	public int Tab;																// Posizione della scheda: 0 missioni, 1 sfide, 2 voli liberi
	public UIGrid Grid;															// Griglia dei box, visibile solo con la scheda scelta
	public UILabel LblScenario;
	public GameObject BtnStore;													// Offre il pacchetto di uno scenario in vendita

	void OnEnable()
	{
		// Back in the campaign (from the store too), the store offers all the packs again
		MenuViewMore.SourceMenu = string.Empty;
		MenuViewMore.ProductID = string.Empty;
		if (PlayerPrefs.GetInt(Master.Scenario + "_tabSelected", 0) == Tab) {
			Select();
		}
	}

	// A tap on the tab: shows this slide, with its boxes updated, and hides the others
	public void Select()
	{
		PlayerPrefs.SetInt(Master.Scenario + "_tabSelected", Tab);
		foreach (SlideScenario slide in Slides()) {
			slide.Grid.gameObject.SetActive(slide == this);
		}
		LoadBoxes();
	}

	// Moves to the next scenario; the boxes of scenarios not bought stay locked
	public void NextScenario()
	{
		int i = Master.Scenarios.FindIndex(a => a.ID == Master.Scenario);
		Master.Scenario = Master.Scenarios[(i + 1) % Master.Scenarios.Count].ID;
		PlayerPrefs.SetString("Scenario", Master.Scenario);
		foreach (SlideScenario slide in Slides().Where(a => a.Grid.gameObject.activeSelf)) {
			slide.LoadBoxes();
		}
	}

	// Opens the store on the pack of the scenario shown; Back returns to the campaign
	public void Store()
	{
		MenuViewMore.SourceMenu = "Campaign";
		MenuViewMore.ProductID = Master.Scenario;
		MenuMaster.instance.LoadView("More");
	}

	IEnumerable<SlideScenario> Slides()
	{
		return transform.parent.GetComponentsInChildren<SlideScenario>(true);
	}

	// The boxes are built with the grid visible: MissionBox.Init looks for its button among the active children
	void LoadBoxes()
	{
		foreach (Transform child in Grid.transform.Cast<Transform>().ToList()) {
			NGUITools.Destroy(child.gameObject);
		}
		ScenarioItem scenario = Master.Scenarios.First(a => a.ID == Master.Scenario);
		foreach (PlayBox pb in PlayBox.PlayBoxes.Where(a => a.sceneName == scenario.Scene && a.playBoxType == Kind).OrderBy(a => a.index)) {
			GameObject go = NGUITools.AddChild(Grid.gameObject, (GameObject)Resources.Load("Menu/MissionItem"));
			go.name = pb.ID;													// The grid sorts the boxes by name
			go.GetComponent<MissionBox>().Init(pb);
		}
		Grid.Reposition();
		if (LblScenario != null) {
			LblScenario.text = scenario.ID;
		}
		if (BtnStore != null) {
			BtnStore.SetActive(!Master.ScenariosAvailable.Contains(scenario));
		}
	}
}
