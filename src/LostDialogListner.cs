using UnityEngine;

public class LostDialogListner : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//by showing ad for restart Time -Video ads
	public void WatchVideoAdsClicked(){
		Debug.Log("Watch Video Ad");
		// Only acts when a "UI"-tagged object exists; the rewarded state is set just before
		// ChangeState is called.
		if (GameObject.FindGameObjectWithTag ("UI") != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();	
		}	
	}

}
