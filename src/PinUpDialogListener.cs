/*
 * Runs the pin-up dialog during play, freezing time on Start and exposing itself through the
 * static Share so ad-reward code can close it. StandUp requests a rewarded ad, CloseButton
 * declines through ControlsScript.DontPinUp, and GlobalClose only removes the dialog.
 */
using UnityEngine;

public class PinUpDialogListener : MonoBehaviour {
	private GameObject Player1;
	private GameObject Player2;
	public static PinUpDialogListener Share;
	// Use this for initialization
	void Awake(){
		Share = this;
	}
	void Start () {
		Time.timeScale=0;
		Player1=GameObject.Find("Player1");
		GameConstants.isPinUp = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void StandUp(){
		AdConstants.currentState =  AdConstants.States.OnRewarded;
		GameConstants.PinUpButtonClick = true;
		GameConstants.PinUpCheck = true;
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();	
		GameConstants.LostFlag = true;
	}
	public void CloseButton(){
		Debug.Log ("..........................close button ");
		GameConstants.LostFlag = true;
		ControlsScript.Share.DontPinUp ();
		Destroy (transform.root.gameObject);

	}
	public void GlobalClose(){
		Destroy (transform.root.gameObject);
	}
}
