/*
 * Builds the card-unlock screen from the player's progress: it works out how many cards are
 * unlocked from the current level or knockout match, removes that many locks, shows claim buttons
 * in map mode, then auto-scrolls the strip toward a target of 0.1 per unlocked card.
 */
using UnityEngine;
using UnityEngine.UI;


public class CardsUnlockMenuListner : MonoBehaviour {

	public GameObject[] locks;
	public GameObject arrow;
	public GameObject[] Claim;
	public GameObject[] Acheived;
	/// <summary>
	/// Set in Awake to the latest instance, so other scripts can reach this screen.
	/// </summary>
	public static CardsUnlockMenuListner Share;
	public int check,buttonNumber;
	public ScrollRect scrolRect;
	public float ScrolValue;
	bool Scroll = true;

	public int a = 1;
	void Awake(){
		Share = this;
	}
	// Use this for initialization
	void Start () {
		if (GameConstants.ArrowCheck) {
			arrow.SetActive (true);
		} else {
			arrow.SetActive (false);
		}

		// Integer division: level 7 gives check 3 and unlockCombo 4, and level 11 gives 6. Later
		// levels add one card per three levels, capped at 10 from level 22.
		if (BridgeMapListener.currentLevelNumber <= 11) {
			check = BridgeMapListener.currentLevelNumber / 2;
			GameConstants.unlockCombo = check + 1;
		} else if (BridgeMapListener.currentLevelNumber > 11) {
			if (BridgeMapListener.currentLevelNumber > 11 && BridgeMapListener.currentLevelNumber < 13) {
				GameConstants.unlockCombo = 6;
			} else if (BridgeMapListener.currentLevelNumber >= 13 && BridgeMapListener.currentLevelNumber < 16) {
				GameConstants.unlockCombo = 7;
			} else if (BridgeMapListener.currentLevelNumber >= 16 && BridgeMapListener.currentLevelNumber < 19) {
				GameConstants.unlockCombo = 8;
			} else if (BridgeMapListener.currentLevelNumber >= 19 && BridgeMapListener.currentLevelNumber < 22) {
				GameConstants.unlockCombo = 9;
			} else if (BridgeMapListener.currentLevelNumber >= 22) {
				GameConstants.unlockCombo = 10;
			}
		}



			if (UFE.gameMode == GameMode.MapMode) {
			// Four cards give a scroll target of 0.4. locks and Claim need at least unlockCombo
			// entries.
			for (int i=0;i<GameConstants.unlockCombo;i++){
				ScrolValue = ScrolValue + 0.1f;
				Destroy (locks [i].gameObject);
				Claim [i].gameObject.SetActive (true);
				 a++;
			}
				Debug.Log ("Current Level : " + GameConstants.MapLevelNo);
		} else if (UFE.gameMode == GameMode.KnockoutMode) {
			// Knockout mode unlocks match number plus one cards, but scrolls only one step and
			// shows no claim buttons.
			ScrolValue = ScrolValue + 0.1f;
			GameConstants.KnockoutCombo = UFEGameConstants.getKnockoutMatchNumber () + 1;
			for (int j = 0; j < GameConstants.KnockoutCombo; j++) {
				Destroy (locks [j].gameObject);
			}
		}
	}

	public void backButtonClicked()
	{
		Debug.Log ("/////////////////////backButtonClicked");
		if (UFE.gameMode == GameMode.VersusMode)
			UFEBridgeScript.instance.mainMenuCalled ();
		else if (UFE.gameMode == GameMode.KnockoutMode)
			UFEBridgeScript.instance.GoToKnockoutModeScreen ();
		else if(UFE.gameMode == GameMode.MapMode)
			UFEBridgeScript.instance.GoToMapModeScreen ();
				Destroy (transform.root.gameObject);
	}

	public void nextMatchButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		Instantiate (Resources.Load ("SubMenus/VersusMenu"));
				Destroy (transform.root.gameObject);
	}

	public void BeltButtonClicked(GameObject ButtonClicked)
	{

	}

	public void moreGames()
	{
		Application.OpenURL (AdConstants.developerAccountLink);
	}

	void FixedUpdate(){
		// Steps by 0.001 plus half the frame delta until within 0.0005 of the target. It then
		// stops for good and leaves scrolling to the player.
		if (scrolRect.horizontalNormalizedPosition < ScrolValue - 0.0005f && Scroll == true) {
			scrolRect.horizontalNormalizedPosition = scrolRect.horizontalNormalizedPosition + (0.001f + (Time.deltaTime / 2));
		} else {
			Scroll = false;
		}
	}
}
