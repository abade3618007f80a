/*
 * Shows a between-rounds alert that freezes game time and, when a UI-tagged object exists,
 * switches ads to the half-summary state; OkButton restores normal time and removes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
public class RoundAlertDialoge : MonoBehaviour {
	public static string Roundtext;
	public Text Roundalert;
	// Use this for initialization
	void Start () {
		Time.timeScale=0;
		if (GameObject.FindGameObjectWithTag ("UI") != null) {
			AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OkButton(){

		Time.timeScale = 1;
		Destroy (transform.root.gameObject);
	}
}
