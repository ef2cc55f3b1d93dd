using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Slide della campagna: elenca un MissionBox per ogni PlayBox dello scenario mostrato
/// (Master.Scenario) del tipo della slide. Le slide sono le schede della vista Campaign:
/// se ne vede una alla volta, quella salvata in "{Scenario}_tabSelected" (Level.LoadNextLevel la avanza).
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
		// Tornati nella campagna (anche dallo store), lo store riprende a offrire tutti i pacchetti
		MenuViewMore.SourceMenu = string.Empty;
		MenuViewMore.ProductID = string.Empty;
		if (PlayerPrefs.GetInt(Master.Scenario + "_tabSelected", 0) == Tab) {
			Select();
		}
	}

	// Tap sulla scheda: mostra questa slide, con i box aggiornati, e nasconde le altre
	public void Select()
	{
		PlayerPrefs.SetInt(Master.Scenario + "_tabSelected", Tab);
		foreach (SlideScenario slide in Slides()) {
			slide.Grid.gameObject.SetActive(slide == this);
		}
		LoadBoxes();
	}

	// Passa allo scenario seguente; i box degli scenari non acquistati restano bloccati
	public void NextScenario()
	{
		int i = Master.Scenarios.FindIndex(a => a.ID == Master.Scenario);
		Master.Scenario = Master.Scenarios[(i + 1) % Master.Scenarios.Count].ID;
		PlayerPrefs.SetString("Scenario", Master.Scenario);
		foreach (SlideScenario slide in Slides().Where(a => a.Grid.gameObject.activeSelf)) {
			slide.LoadBoxes();
		}
	}

	// Apre lo store sul pacchetto dello scenario mostrato; Back riporta alla campagna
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

	// I box si costruiscono con la griglia visibile: MissionBox.Init cerca il suo bottone tra i figli attivi
	void LoadBoxes()
	{
		foreach (Transform child in Grid.transform.Cast<Transform>().ToList()) {
			NGUITools.Destroy(child.gameObject);
		}
		ScenarioItem scenario = Master.Scenarios.First(a => a.ID == Master.Scenario);
		foreach (PlayBox pb in PlayBox.PlayBoxes.Where(a => a.sceneName == scenario.Scene && a.playBoxType == Kind).OrderBy(a => a.index)) {
			GameObject go = NGUITools.AddChild(Grid.gameObject, (GameObject)Resources.Load("Menu/MissionItem"));
			go.name = pb.ID;													// La griglia ordina i box per nome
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
