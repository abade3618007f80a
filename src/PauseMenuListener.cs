using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenuListener : MonoBehaviour {
	public GameObject pauseBody;
	// Use this for initialization
	void Start () {
		// Freezes gameplay; both resume and restart set timeScale back to 1.
		Time.timeScale = 0f;
		if (GameObject.FindGameObjectWithTag ("UI") != null) {
			AdConstants.currentState = AdConstants.States.OnPause;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();		
		}
	}

	/// <summary>
	/// Awake runs before Start, so crowd noise stops and menu music starts as soon as the menu
	/// exists. ResumeButtonClicked reverses both.
	/// </summary>
	void Awake(){
		SoundEffectManager.instance.stopCrowdSoundBG ();
		BackgroundMusicController.instance.play ();
	}

	public void ResumeButtonClicked(){
		SoundEffectManager.instance.playCrowdSoundBG ();
		BackgroundMusicController.instance.stop ();
		Time.timeScale = 1f;
		Destroy (this.transform.root.gameObject);
	}

	//function called after clicked on end match button,
	// instantitatin the alert dialog box to border the player is sure to quit the match ohce
	public void EndMatchButtonClicked(){

		// Removed first, so a second press adds no second handler; the handler is removed in
		// OnDestroy, so the static event keeps no handler of a destroyed menu.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;

		AlertDialogManager.descriptionText = "quitting match will result in loss of match?";
		AlertDialogManager.enableCloseButton = true;
		AlertDialogManager.shouldShowCoinWidget = false;
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
	}

	public void RestartButtonClicked(){
		// timeScale is global and persists across scene loads, so it must be reset before
		// reloading.
		Time.timeScale = 1f;
		ControllerScript.LoadGamePlayScene ();
	}

	/// <summary>
	/// A quit counts as a loss, with the AI as winner. TOURNAMENT and SUDDEN_DEATH share the KO end
	/// menu.
	/// </summary>
	private void QuitMatchConfirm(){
		GameConstants.winner = GameConstants.Winner.AI;
		if (GameConstants.mode == GameConstants.GameMode.QUICK) {
			Instantiate (Resources.Load ("SubMenus/QuickMatchEndMenuManager"));
		} else if (GameConstants.mode == GameConstants.GameMode.TOURNAMENT) {
			Instantiate (Resources.Load ("SubMenus/KOMatchEndMenuManager"));
		} else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP) {
			Instantiate (Resources.Load ("SubMenus/WCMatchEndMenuManager"));
		} else if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH) {
			Instantiate (Resources.Load ("SubMenus/KOMatchEndMenuManager"));
		}
		// Unsubscribes immediately, because Destroy only takes effect at the end of the frame.
		OnDestroy ();
		Destroy (this.transform.root.gameObject);
	}

	private void AlertDialogConfirmButtonClicked(){
		Debug.Log ("onclick Event recieved in button listener");
		QuitMatchConfirm ();
	}

	void OnDestroy(){
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
	public void MoreGamesButtonClicked(){
	
		if (GameObject.FindGameObjectWithTag ("UI") != null) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();		
		}	
	}
}
