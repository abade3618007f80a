using UnityEngine;

public class MenuPlayerController : MonoBehaviour {

    public GameObject player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Hides the menu player model during the fight and versus menus and shows it everywhere
        // else.
        if (UFEBridgeScript.state == UFEBridgeScript.MenuState.FIGHT_MENU || UFEBridgeScript.state == UFEBridgeScript.MenuState.VERSUS_MENU)    {
            player.SetActive(false);
        }
        else
        {
            player.SetActive(true);
        }
    }
}
