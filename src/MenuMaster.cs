using System.Linq;
using UnityEngine;

/// <summary>
/// Gestisce le viste della scena (i suoi figli, per nome) e ne mostra una alla volta.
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
		// Master.ActiveMenu, se indicato, sceglie la vista al ritorno nel menu, una volta sola;
		// nulla si apre se il livello ha già aperto una vista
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
