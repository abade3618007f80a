/*
 * Fills the header bar's coin, name and belt labels from GameConstants and keeps the UFE character
 * name for the current player in step with the stored name. Its buttons open settings or profile
 * prefabs, add coins, go home, and pass ad requests to the AdController on the "UI"-tagged object;
 * BackButton forwards to whichever menu has set its static Share.
 */
using UnityEngine;
using UnityEngine.UI;
public class HeaderMenuListener : MonoBehaviour {
	
	public Text coinsLabel;
	public Text playerName;
	public Text UnlockedCombo;

    public Image PlayerAvatar;
    public Sprite[] PlayerAvatarArray;
    private int PlayerAvatarNumber;

	public GameObject back;
    public GameObject Youtube;

    public static HeaderMenuListener Share;

    void Awake()
    {
        // Set in Awake, which Unity runs before any Start, so menus opened alongside the header
        // can already use Share from their own Start.
        Share = this;
    }
    // Use this for initialization
    void Start () {

		UnlockedCombo.text= GameConstants.getBelt().ToString ();
		GameConstants.loadMySelectedTeam();
		// The saved team selection must be loaded first, since team1 is copied from
		// GameConstants.mySelectedTeam.
		ControllerScript.team1 = GameConstants.mySelectedTeam;
		updateCoins();
		coinsLabel.text = string.Empty + GameConstants.getCoins();
		playerName.text =GameConstants.getPlayerName ();
		UFE.config.characters [GameConstants.getCurrentPlayer ()].characterName= playerName.text;
        Debug.Log("character name");
        PlayerPrefs.SetString("tempPlayerName", playerName.text);

        // Avatar sprites are numbered from the current player index minus 13, so player 14 uses
        // sprite 1.
        PlayerAvatarNumber = GameConstants.getCurrentPlayer() - 13;
        PlayerAvatar.sprite = Resources.Load<Sprite>("CharacterAvatar/" + PlayerAvatarNumber);
      
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void updateCoins()
	{
		coinsLabel.text = string.Empty + GameConstants.getCoins();
		playerName.text = GameConstants.getPlayerName();
        Debug.Log("character name start");
        UFE.config.characters [GameConstants.getCurrentPlayer ()].characterName= playerName.text;
	}

	
	public void settingsButtonClicked()
	{
		Instantiate(Resources.Load("SubMenus/SettingsMenu"));
	}
	
	public void addCoinsButtonClicked()
	{
		// Adds a flat 100 coins to the stored total, then refreshes the labels.
		GameConstants.updateCoins(GameConstants.getCoins() + 100);
		updateCoins();
	}
	
	public void updateProfileButtonClicked()
	{
        Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
	}
	
	public void homeButtonClicked()
	{
		// Does nothing while no menu is tracked or on the post-customisation menu; otherwise
		// switches to the main menu state and loads the main menu scene.
		if (MenuManager.state != MenuManager.MenuState.NONE && MenuManager.state != MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU) {
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMainMenuScene ();
		}
	}

	public void enableHomeButton()
	{
	}
	
	public void disableHomeButton()
	{
	}
	public void enableSettingButton ()
	{
	}
	
	public void disableSettingButton ()
	{
	}

	

	public void moreGamesButtonClicked ()
	{
		GameObject adObject = GameObject.FindGameObjectWithTag ("UI");
		if (adObject != null) {
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState ();
		}
	}

	public void WatchVideoAdsClicked (){
		GameObject adObject = GameObject.FindGameObjectWithTag ("UI");
		if (adObject != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState ();
		}

	}

    public void YoutubeLink()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

	public void HeaderBackButton()
	{
	}

    public void BackButton()
    {
        // Checks menus in a fixed order and calls back only on the first one with a live Share
        // reference.
        if (BridgeMapListener.Share != null)
        {
            BridgeMapListener.Share.Back();
        }
        else if (VersusMenuListener.Share != null)
        {
            VersusMenuListener.Share.backButtonClicked();
        }
        else if (CardsUnlockMenuListner.Share != null)
        {
            CardsUnlockMenuListner.Share.backButtonClicked();
        }
        else if (UserProfileData.Share != null)
        {
            UserProfileData.Share.backButtonClicked();
        }
        else if (SuddenDeathTournamentScript.Share != null)
        {
            SuddenDeathTournamentScript.Share.backButtonClicked();
        }
    }

}
