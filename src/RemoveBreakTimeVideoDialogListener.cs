using UnityEngine;

public class RemoveBreakTimeVideoDialogListener : MonoBehaviour {
	public GameObject alertBoxBody;
	// Use this for initialization
	void Awake () {
		// ignoretimescale lets the pop-in run even when paused. The pause waits 0.6 s, the length
		// of the animation.
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y",0, "z",0, "Time", 0.6f,"ignoretimescale",true));
		Invoke ("pauseGame", 0.6f);
	}
	
	void Start () {
	
	}
	private void pauseGame(){
		if (GameObject.FindGameObjectWithTag ("UI") != null) {
			AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();		
		}	

		Time.timeScale = 0f;
	}
	public void closeDialogButtonClicked(){
		Instantiate (Resources.Load ("SubMenus/RoundUpScoringMenu"));
		Destroy (this.transform.parent.gameObject);
	}
	
	
	public void confirmPurchaseButtonClicked(){
		
	}
	
	//gets called after successfull purchase for removing intro ads 
	public void InappPurchaseSuccessfull (string itemKey){
		
		// check if the itemKey is removeAds , if so then call the function to remove ads
		if (itemKey.Equals (GameConstants.INAPPKEY_REMOVEADS)) {
			GameConstants.turnOffAds ();
		}
		// Every purchase key, not only remove-ads, moves on to the scoring menu.
		Instantiate (Resources.Load ("SubMenus/RoundUpScoringMenu"));
		Destroy (this.transform.root.gameObject);
		
	}
	/// <summary>
	/// However the dialog closes, destroying it resumes the game.
	/// </summary>
	void OnDestroy(){
		Time.timeScale = 1f;
	}
}
