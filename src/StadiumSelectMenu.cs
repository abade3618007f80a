using UnityEngine;

/// <summary>
/// Hands off to the fight menu, then removes the whole menu hierarchy.
/// </summary>
public class StadiumSelectMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	//function exceuted on clicking the controllers
	public void fightButtonClicked(){

		//call the fightmenucalled function to move to next menu
		UFEBridgeScript.instance.fightMenuCalled();

		//destroying this object
		Destroy (this.transform.root.gameObject);
	}
}
