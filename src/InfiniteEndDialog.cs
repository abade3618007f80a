using UnityEngine;
using UnityEngine.UI;
public class InfiniteEndDialog : MonoBehaviour {

	// Use this for initialization
	public GameObject coins;
	public GameObject victories;

	void Start () {
		// Each win is shown as worth 20 coins, so 3 wins display 60.
		victories.GetComponent < Text > ().text ="" + GameConstants.Totalwins;
		coins.GetComponent<Text> ().text =""+ (GameConstants.Totalwins*20);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnOKButtonClick () { // Quit

	 	// The match is ended before the dialog removes its whole root object.
	 	ControlsScript.Share.EndGame();
		Destroy(transform.root.gameObject);
	}

}
