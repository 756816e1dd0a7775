/*
 * Runs the main menu. One persistent instance, created on first access, subscribes to the menu
 * events and shows one of three tagged panels for main, info or combo overview. It loads the Game
 * level for tutorial or play. Loading MainMenu counts as a main event.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	private static MenuManager _instance = null;

	private static readonly string[] PANELS = { "StartScreen", "InfoScreen", "ComboOverview" };
	private static readonly string[] EVENTS = { "MENU_MAIN", "MENU_MAIN_REQUEST", "MENU_INFO", "MENU_COMBOOVERVIEW", "MENU_PLAY", "MENU_RESTART_REQUEST", "MENU_TUTORIAL" };

	public static MenuManager Instance {
		get {
			if (_instance == null) {
				_instance = new GameObject("MenuManager").AddComponent<MenuManager>();
				DontDestroyOnLoad(_instance.gameObject);

				foreach (string __event in EVENTS) {
					// Subscribing happens only when the instance is created, so each event has
					// this handler once.
					GlobalEventManager.instance.SubscribeEvent(__event, _instance.OnMenuEvent);
				}
			}
			return _instance;
		}
	}

	public void Load() {
		Application.LoadLevel("MainMenu");
	}

	private void OnLevelWasLoaded() {
		if (Application.loadedLevelName == "MainMenu") OnMenuEvent("MENU_MAIN", this);
	}

	private void OnMenuEvent(string __event, object __param) {
		switch (__event) {
		case "MENU_MAIN":
		case "MENU_MAIN_REQUEST":
			// The shown panel's Hideable is sent with MAINMENU_SHOW. It is null if no
			// StartScreen-tagged object exists.
			GlobalEventManager.instance.SendEvent("MAINMENU_SHOW", ShowPanel("StartScreen"));
			break;
		case "MENU_INFO":
			ShowPanel("InfoScreen");
			break;
		case "MENU_COMBOOVERVIEW":
			ShowPanel("ComboOverview");
			break;
		case "MENU_TUTORIAL":
			GameSetup.BeginTutorial();
			Application.LoadLevel("Game");
			break;
		// MENU_PLAY, MENU_RESTART_REQUEST and any other event start a game.
		default:
			GameSetup.BeginGame();
			Application.LoadLevel("Game");
			break;
		}
	}

	// Shows the panel of that tag and hides the others; the panel's Hideable is on it or above it
	private Hideable ShowPanel(string __tag) {
		Hideable __shown = null;

		foreach (string __panel in PANELS) {
			GameObject __go = GameObject.FindGameObjectWithTag(__panel);
			// Tags with no object in the scene are skipped.
			if (__go == null) continue;

			Hideable __hideable = __go.GetComponentInParent<Hideable>();
			// Every panel found is told to show or hide itself, and only the requested one shows.
			__hideable.Show(__panel == __tag);
			if (__panel == __tag) __shown = __hideable;
		}
		return __shown;
	}
}
