using System.Linq;
using UnityEngine;

/// <summary>
/// Manages the scene's views (its children, by name) and shows one at a time.
/// </summary>
public class MenuMaster : MonoBehaviour
{
	public static MenuMaster instance;
	public string FirstView = "Home";											// Vista aperta all'avvio della scena
	[HideInInspector] public MenuView ActiveMenuView;
	public GameObject IntroMessage;												// Messaggio di presentazione del livello scelto
	public GameObject Loading;													// Schermata di caricamento: mostrata, carica il livello

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// Master.ActiveMenu, if set, chooses the view on the return to the menu, once only;
		// nothing opens if the level has already opened a view
		string view = string.IsNullOrEmpty(Master.ActiveMenu) ? FirstView : Master.ActiveMenu;
		Master.ActiveMenu = string.Empty;
		if (ActiveMenuView == null) {
			LoadViewImmediate(view);
		}
	}

	public void LoadView(string name)
	{
		LoadViewImmediate(name);
	}

	public void LoadViewImmediate(string name)
	{
		MenuView view = GetComponentsInChildren<MenuView>(true).First(a => a.name == name);
		if (ActiveMenuView != null) {
			ActiveMenuView.CloseView();
		}
		ActiveMenuView = view;
		view.InitView();
	}

	public static void PlaySceneLevel(string scene)
	{
		Application.LoadLevel(scene);
	}
}
