/*
 * Shows the knockout tournament ladder: Start reads the stored knockout match number, lists rival
 * names and ranks, marks each slot as beaten, next or locked, picks a status message, hides the
 * on-screen controls and shows the header with its back button. The next button opens the cards
 * menu, or once the match number reaches 8 asks through the alert dialog whether to start over;
 * confirming resets the match number to zero and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuddenDeathTournamentScript : MonoBehaviour {

    public GameObject[] locked;
	public Text[] playerNames;
	public Text[] playerRank;
	public Text[] playerstatus;
    public Text message;
	public Text totalKOTeamsLabel;
	public Font bloodyFonts;
	public  GameObject[] Players;
    public GameObject nextBtn;
    public static SuddenDeathTournamentScript Share;
	// Use this for initialization
    void Awake()
    {
        Share = this;
    }
	void Start () {
		// The enemy index is one past the knockout match number, so match number 2 faces enemy 3.
		UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber ()+1;
		Debug.Log ("asd:"+UFEBridgeScript.instance.enemyIndex);
		totalKOTeamsLabel.text =string.Empty+ UFEGameConstants.getKnockoutMatchNumber ();
		UFE.StopMusic ();
		// The ladder is filled only when the match number does not exceed the number of player
		// slots; playerNames, playerRank and playerstatus must be at least as long as Players.
		if (UFEGameConstants.getKnockoutMatchNumber () <= Players.Length) 
		{
            Debug.Log(Players.Length);
            for (int i = 0; i <= Players.Length-1; i++) 
			{
				// Character 0 in the UFE config is skipped, so slot i shows character i+1, and
				// ranks count down from Players.Length to 1.
				playerNames[i].text =  UFE.config.characters[i+1].characterName ;
                playerRank[i].text = string.Empty+(Players.Length- i) ;
			
			}
		
			for(int j=0; j<= Players.Length-1 ; j++)
			{
                
                if (UFEGameConstants.getKnockoutMatchNumber() >= 0)
                {
                    // With match number 2, slots 0 and 1 show K.O, slot 2 shows Fight and later
                    // slots show Locked.
                    if (j < UFEGameConstants.getKnockoutMatchNumber())
                    {

                        playerstatus[j].text = "K.O";
                        playerstatus[j].fontSize = 25;
                        playerstatus[j].color = Color.red;
                        playerstatus[j].font = bloodyFonts;

                    }
                    else if (j == UFEGameConstants.getKnockoutMatchNumber())
                    {
                        playerstatus[j].fontSize = 20;
                        playerstatus[j].color = Color.green;
                        playerstatus[j].text = "Fight";

                    }
                    else
                    {
                        playerstatus[j].fontSize = 18;
                        playerstatus[j].color = Color.white;
                        playerstatus[j].text = "Locked";

                    }
                }
			}
			
		}
      // An enemy index of 6 shows the win message, other values below 7 the keep-going message,
      // and 7 or above the knocked-out message.
      if (UFEBridgeScript.instance.enemyIndex == 6)
        {
            message.text = "Congratulations!!!\n You knocked out all rivals.";

		}
        else if (UFEBridgeScript.instance.enemyIndex < 7)
        {
            message.text = "Knockout all enemies.";

		}
        else
        {
            message.text = "You are knocked out !!!";

		}
		if (GameObject.FindGameObjectWithTag ("GameController") != null) {
						GameConstants.CFButtons = GameObject.FindGameObjectWithTag ("GameController");
						GameConstants.CFButtons.SetActive (false);
				}


        UFEBridgeScript.instance.HeaderMenu.SetActive (true);
		HeaderMenuListener.Share.back.gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    public void backButtonClicked()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
    }
    public void nextButtonClicked()
    {
        Debug.Log("////nextButtonClicked");
		if (UFEGameConstants.getKnockoutMatchNumber () < 8) {
					Debug.Log ("////nextButtonClicked1");
					MenuManager.state = MenuManager.MenuState.UNLOCK_CARD_MENU;
					Instantiate (Resources.Load ("SubMenus/CardsMenu"));
					Destroy (transform.root.gameObject);
				} else {
					Debug.Log ("////nextButtonClicked2");
					// Subscribes to the shared static confirm event; OnDestroy unsubscribes so a
					// destroyed menu is not called back.
					AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
					AlertDialogManager.descriptionText = "you knockout all enemies, want to play again?";
					AlertDialogManager.enableCloseButton = true;
					AlertDialogManager.shouldShowCoinWidget = false;
					Instantiate (Resources.Load ("SubMenus/AlertDialog"));
				}
    }

	private void AlertDialogConfirmButtonClicked() {
		UFEGameConstants.setKnockoutMatchNumber(0);
		restartSuddenDeathTournament();
	}

	private void restartSuddenDeathTournament()
	{
        UFEBridgeScript.instance.mainMenuCalled();
        Destroy(transform.root.gameObject);
    }

	void OnDestroy() {
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
}
