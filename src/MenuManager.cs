/*
 * Picks which menu prefab to create when the menu scene starts, based on the static state set
 * before the scene loads. MAIN_MENU, and any state without its own branch, run the same check.
 * With no saved player name, it shows the player profile menu, preferring a prefab held by
 * BackgroundMusicController over Resources, and destroys its own root object. Otherwise it loads
 * the main menu. The sudden-death and world-cup branches also switch the ad controller to its
 * main-menu state when a UI-tagged object exists.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	public enum MenuState{
	
		MAIN_MENU,
		LANGUAGE_MENU,
		PLAYER_CUSTOM_MENU,
		PLAYER_GYM_MENU,
		PLAYER_POSTCUSTOM_MENU,
		INSUFFICIENT_COIN_MENU,
		MAP_MENU,
		FIGHT_MENU,
		TOURNAMENT_MENU,
		SUDDEN_DEATH_MENU,
		VERSUS_MENU,
		CUSTOMIZE_MENU,
		WORLDCUP_MENU,
		SELECTION_MENU,
		WCKNOCKOUTS,
		CAREER_MENU,
		UNLOCK_CARD_MENU,
		NONE
	}
	public enum SubMenuState{
	
		VERSUS,
		MAIN_MENU,
		CUSTOM_PLAYER,
		POST_CUSTOM,
		STORE,
		GYM
		
	}

	/// <summary>
	/// Static, so a value set in another scene survives the scene load; until it is set, it holds
	/// MAIN_MENU, the first member.
	/// </summary>
	public static MenuState state;
	public static SubMenuState subState;

	// Use this for initialization
	void Start () {
		Debug.Log ("........ 1st time played  ");
		if (state == MenuState.MAIN_MENU) {
			Debug.Log ("........ 1st time played  ");
			if (GameConstants.getPlayerName () == string.Empty) {
				Debug.Log ("........ 1st time played  ");
				if(BackgroundMusicController.instance.PlayerProfileMenu != null){
					Instantiate (BackgroundMusicController.instance.PlayerProfileMenu);
					Debug.Log ("........ 1st time played  ");
				}else{
					Debug.Log ("........ 1st time played  ");
					Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
				}
					
				// Removes the whole hierarchy this manager sits in once the profile menu has been
				// created.
				Destroy (transform.root.gameObject);
			} else {
				
				Instantiate (Resources.Load ("Menus/MainMenu"));
			}
		}else if(state == MenuState.SUDDEN_DEATH_MENU){
			Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
			// When no object is tagged UI, the ad state is left as it was.
			if (GameObject.FindGameObjectWithTag ("UI") != null) {
				AdConstants.currentState =  AdConstants.States.OnMainMenu;
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();	
			}
		}else if(state == MenuState.WORLDCUP_MENU){

			// A value of 0 loads the group-stage menu, and any other value loads the knockout
			// menu.
			if(GameConstants.wcknockoutMatch == 0){
				Instantiate(Resources.Load("Menus/wcGroupStage"));

			}else{
				Instantiate(Resources.Load("Menus/wcKnockOuts"));
			}


			if (GameObject.FindGameObjectWithTag ("UI") != null) {
				AdConstants.currentState =  AdConstants.States.OnMainMenu;
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();	
			}
		}else if (state == MenuState.PLAYER_POSTCUSTOM_MENU){
			Instantiate (Resources.Load ("Menus/PostCustomizationMenu"));
		}else if(state == MenuState.PLAYER_GYM_MENU){
			Instantiate (Resources.Load ("Menus/PlayerGymMenu"));
		}else if(state == MenuState.CAREER_MENU){
			Instantiate (Resources.Load ("Menus/CareerMenu"));
		}else if(state == MenuState.VERSUS_MENU){
			Instantiate (Resources.Load ("SubMenus/VersusMenu3d"));
		}else if(state == MenuState.WCKNOCKOUTS){
			Instantiate (Resources.Load ("Menus/wcKnockOuts"));
		}else if(state == MenuState.LANGUAGE_MENU){
			// Unlike the first-run path, this shows the profile menu whatever the saved name is,
			// and keeps this object.
			if(BackgroundMusicController.instance.PlayerProfileMenu != null){
				Debug.Log ("........ 1st time played  ");
				Instantiate (BackgroundMusicController.instance.PlayerProfileMenu);
			}else{
				Debug.Log ("........ 1st time played  ");
				Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
			}
		}else {
			// States such as TOURNAMENT_MENU, MAP_MENU or NONE reach this branch and are handled
			// like MAIN_MENU.
			Debug.Log ("........ 1st time played  ");
			if (GameConstants.getPlayerName () == string.Empty) {
				Debug.Log ("........ 1st time played  ");
				if(BackgroundMusicController.instance.PlayerProfileMenu != null){
					Instantiate (BackgroundMusicController.instance.PlayerProfileMenu);
					Debug.Log ("........ 1st time played  ");
				}else{
					Debug.Log ("........ 1st time played  ");
					Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
				}

				Destroy (transform.root.gameObject);
			} else {
				
				Instantiate (Resources.Load ("Menus/MainMenu"));
			}
		}
	}
}
