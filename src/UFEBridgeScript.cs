using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// Joins the menus to the fighting engine: picks both fighters, spawns their menu models, starts
/// the fight and, when it ends, records the result and opens the screen of the game mode.
/// </summary>
public class UFEBridgeScript : MonoBehaviour {

	public enum MenuState{
		MAIN_MENU,
		MAP_MENU,
		VERSUS_MENU,
		FIGHT_MENU
	}

	public static MenuState state;
	public static UFEBridgeScript instance;

	public GameObject HeaderMenu;

	// Roster slot of the enemy; enemies are slots 1 to 13.
	public int enemyIndex;
	public string enemyName;
	public string winnerName;

	private Transform mainCamera;
	private Vector3 cameraPosition;
	private Quaternion cameraRotation;

	void Awake () {
		instance = this;
		rememberCamera ();
		UFE.OnGameEnds += OnGameEnds;
	}

	void OnDestroy () {
		UFE.OnGameEnds -= OnGameEnds;
	}

	/// <summary>
	/// Keeps the main camera's first place; the warm-up close-ups move it away.
	/// </summary>
	void rememberCamera()
	{
		if (mainCamera == null && Camera.main != null) {
			mainCamera = Camera.main.transform;
			cameraPosition = mainCamera.position;
			cameraRotation = mainCamera.rotation;
		}
	}

	public void setCameraToInitialPosition()
	{
		rememberCamera ();
		if (mainCamera != null) {
			mainCamera.position = cameraPosition;
			mainCamera.rotation = cameraRotation;
		}
	}

	/// <summary>
	/// The saved player id is the roster slot; its model is "Players/" + (id - 13).
	/// </summary>
	public void selectMyPlayer()
	{
		int slot = GameConstants.getCurrentPlayer ();
		UFE.config.player1Character = UFE.config.characters [slot];
		GameObject player = Instantiate (Resources.Load ("Players/" + (slot - 13))) as GameObject;
		player.tag = "Player1";
	}

	public void selectEnemy()
	{
		UFE.config.player2Character = UFE.config.characters [enemyIndex];
		enemyName = UFE.config.player2Character.characterName;
	}

	/// <summary>
	/// Replaces the enemy's menu model with the one of enemyIndex.
	/// </summary>
	public void InstantiateEnemy()
	{
		selectEnemy ();
		GameObject oldEnemy = GameObject.FindGameObjectWithTag ("Player2");
		if (oldEnemy != null) {
			Destroy (oldEnemy);
		}
		GameObject enemy = Instantiate (Resources.Load ("Players/" + enemyIndex)) as GameObject;
		enemy.tag = "Player2";
	}

	public void enemyChangeIndexUp()
	{
		enemyIndex++;
		if (enemyIndex > 13) {
			enemyIndex = 1;
		}
		InstantiateEnemy ();
	}

	public void enemyChangeIndexDown()
	{
		enemyIndex--;
		if (enemyIndex < 1) {
			enemyIndex = 13;
		}
		InstantiateEnemy ();
	}

	public void fightMenuCalled()
	{
		state = MenuState.FIGHT_MENU;
		HeaderMenu.SetActive (false);
		UFE.StartGame ();
	}

	public void mainMenuCalled()
	{
		state = MenuState.MAIN_MENU;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		HeaderMenu.SetActive (true);
		Instantiate (Resources.Load ("Menus/MainMenu"));
	}

	public void GoToKnockoutModeScreen()
	{
		Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
	}

	public void GoToMapModeScreen()
	{
		state = MenuState.MAP_MENU;
		if (BackgroundMusicController.instance.MapMenus != null) {
			Instantiate (BackgroundMusicController.instance.MapMenus);
		} else {
			Instantiate (Resources.Load ("Menus/MapMenu"));
		}
	}

	void OnGameEnds(CharacterInfoEditor.CharacterInfo winner, CharacterInfoEditor.CharacterInfo loser)
	{
		winnerName = winner.characterName;
		ControllerScript.recordAMatchComplete ();
		bool playerWon = winner == UFE.config.player1Character;

		if (playerWon && UFE.gameMode == GameMode.MultiEnimies) {
			// The run goes on against the next enemy, whose entry plays over the new fight.
			GameConstants.Totalwins++;
			GameConstants.enemyIndexUpdate = GameConstants.enemyIndexUpdate % 13 + 1;
			enemyIndex = GameConstants.enemyIndexUpdate;
			selectEnemy ();
			fightMenuCalled ();
			Instantiate (Resources.Load ("SubMenus/MiniWarmUpMenu"));
			return;
		}

		// Back in the menus: the header (coins, back button) is shown again.
		HeaderMenu.SetActive (true);

		if (UFE.gameMode == GameMode.KnockoutMode) {
			if (playerWon) {
				UFEGameConstants.setKnockoutMatchNumber (UFEGameConstants.getKnockoutMatchNumber () + 1);
			}
			Instantiate (Resources.Load ("SubMenus/KnockoutMenu"));
		} else if (UFE.gameMode == GameMode.MapMode) {
			if (playerWon) {
				LevelsMap.CompleteLevel (GameConstants.MapLevelNo, 3);
				BridgeMapListener.CheckUnlockedLevel ();
				Instantiate (Resources.Load ("SubMenus/CardsMenu"));
				Instantiate (Resources.Load ("SubMenus/CardsAlert"));
				Instantiate (Resources.Load ("SubMenus/UnlockRewardMenu"));
			} else {
				GoToMapModeScreen ();
			}
		} else if (UFE.gameMode == GameMode.MultiEnimies) {
			mainMenuCalled ();
			Instantiate (Resources.Load ("SubMenus/InfiniteEndDialog"));
		} else {
			mainMenuCalled ();
		}
	}
}
