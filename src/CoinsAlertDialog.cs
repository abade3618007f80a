/*
 * Shows a coin requirement, read from the static requiredCoins field when the dialog starts, and
 * either hands off to a rewarded video or closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsAlertDialog : MonoBehaviour {
	public static int requiredCoins;
	
	public Text requiredCoinsLabel;


	// Use this for initialization
	void Start () {
		requiredCoinsLabel.text = string.Empty+requiredCoins;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void WatchVideoAdsClicked (){
		GameObject adObject = GameObject.FindGameObjectWithTag ("UI");
		if (adObject != null) {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState ();
		}

		// The root hierarchy is destroyed even when no "UI" object exists, so the dialog closes in
		// every case.
		Destroy (transform.root.gameObject);

	}

	public void exitButton(){
		Destroy (transform.root.gameObject);
	}

	

}
