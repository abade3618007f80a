using UnityEngine;

public class RateUsMenuListener : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}

	//on clicking the rate now button
	public void RateNowButtonClicked(){
		// The rating is recorded as soon as the store page opens; whether the user actually rates
		// is not known here.
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
		ControllerScript.userHasRatedApp ();
		Destroy (this.transform.root.gameObject);
	}

	//on clicking the later button , closing this prefab object
	public void LaterButtonClicked(){
		Destroy (this.transform.root.gameObject);
	}
}
