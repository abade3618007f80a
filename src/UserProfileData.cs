/*
 * Runs the player profile menu where the name is edited and a fighter is chosen or bought. Start
 * hides the banner when configured, unlocks limited items, removes lock icons for unlocked
 * fighters, spawns the current fighter in a warm-up pose and sets the ground texture. Picking a
 * button swaps the preview model and shows either OK or Buy with the price; buying spends coins,
 * while unlockItemThroughAdd unlocks without cost. OK saves the name and chosen fighter, refreshes
 * header and main menu labels and returns to the main menu a second later.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;
public class UserProfileData : MonoBehaviour {

    public Text nameLabel;
    public Text ageLabel;

	public Text status;
	public Text itemCost;
	public GameObject okButton;
	public GameObject buyButton;
    public GameObject PlayerPostion;
    public GameObject Player;
	public GameObject StatusBg;

	private string itemName;

	public int buttonNumber;
    public Material bg;
    public Material ground;
	public Material sky;
	public static UserProfileData Share;


   public GameObject[] locks;

    public enum customPlayerMenuState
    {
        NONE,
        SKIN_MENU,
        SHIRT_MENU,
        BAND_MENU,
        TROUSER_MENU,
        BELT_MENU,
        HAIR_MENU
    };

    private string playerName;
    private int age;
    public GameObject arrow;

    public static customPlayerMenuState customMenuState;
	public GameObject closeBtn;


	public string[] arrayOfTeamLogo;

    private Transform mainCamera;
    private Vector3 camInit;
    private Vector3 camFace;
    private Vector3 camShirt;
    private Vector3 camLegs;
    private int indexOfTeam1 = 1;

    void Awake()
    {
        Share = this;
    }
	// Use this for initialization
	void Start () {

        if (AdConstants.shouldBannerShowInMatch == 1)
        {
            // Requires a "UI"-tagged object with an AdController whenever banners are set to show
            // in matches.
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
        }
        if (GameConstants.ArrowCheck == true)
        {
            arrow.SetActive(true);
        }
        else
        {
            arrow.SetActive(false);
        }

        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        camInit = mainCamera.transform.position;
        camFace = new Vector3(-1.5f, 8f, -15f);
        camShirt = new Vector3(-1.5f, 7f, -15f);
        camLegs = new Vector3(-1.5f, 4f, -15f);
		
		nameLabel.text = GameConstants.getPlayerName ();

        status.text = string.Empty;
        buyButton.SetActive(false);
		okButton.SetActive (true);
		StatusBg.SetActive (false);



        
        GameConstants.unlockLimitedItems();

		
		// Lock i belongs to fighter item "Player"+(i+14), so lock 0 matches Player14, the same
		// fighter as button 1.
		for (int i=0; i < locks.Length; i++)
		{
			
			if(GameConstants.isItemUnlocked("Player"+(i+14)))
			{
				Destroy (locks[i].gameObject);
			}
			
		}

        // Stored player indices are offset by 13 from button numbers and prefab names, so stored
        // player 14 loads prefab "Players/1".
        int Menuplayer = GameConstants.getCurrentPlayer() - 13;

        Player = Instantiate(Resources.Load("Players/"+ Menuplayer)) as GameObject;
        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition = Vector3.zero;
        Player.transform.localScale = new Vector3(1200, 1200, 1200);


        Animator animator = Player.GetComponent<Animator>();
        animator.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
        // Random.Range with int arguments returns 1 to 4, which feeds the Warm blend parameter.
        animator.SetFloat("Warm", Random.Range(1, 5));
        animator.Play("Warmup");

        Player.transform.localRotation = Quaternion.Euler(0, 150, 0);


        // The ground material gets a fresh copy of the texture chosen by
        // GroundTextures.TexturesNumber.
        ground.mainTexture = Instantiate(Resources.Load("Textures/g" + GroundTextures.TexturesNumber)) as Texture2D;


		HeaderMenuListener.Share.back.gameObject.SetActive (true);
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void backButtonClicked()
	{
		Instantiate (Resources.Load ("Menus/MainMenu"));
		Destroy (transform.root.gameObject);
	}
	public void okBtnClicked()
	{
		playerName = nameLabel.text;
        // An empty name field leaves the saved name unchanged.
        if (nameLabel.text != string.Empty)
        {
            PlayerPrefs.SetString("playerName", playerName);
        }
        else
        {
            
        }
        // tempPlayerName is refreshed from the name GameConstants now returns.
        PlayerPrefs.SetString("tempPlayerName", GameConstants.getPlayerName());
        PlayerPrefs.Save();

        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        if (GameObject.FindGameObjectWithTag("MainMenu") != null)
        {
            GameObject.FindGameObjectWithTag("MainMenu").GetComponent<MainMenuListener>().updateCoins();
        }
        // Button 0 means no fighter was picked in this visit, so only a non-zero choice is saved,
        // as button+13; both paths return to the main menu after one second.
        if(buttonNumber !=0) {
            GameConstants.saveCurrentPlayer(buttonNumber + 13);
			Invoke ("backButtonClicked", 1);
        } else if(buttonNumber ==0) {
            Invoke("backButtonClicked", 1);
        }
	}

    public void ItemButtonClicked(GameObject buttonClicked)
    {
        // Button objects must be named with their number, and prices are read at index
        // buttonNumber-1, so button 1 uses itemPrice[0].
        buttonNumber = int.Parse(buttonClicked.name);

        if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 13)))
        {
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }else{
            okButton.SetActive(false);
            buyButton.SetActive(true);
            itemCost.text = string.Empty + GameConstants.itemPrice[buttonNumber - 1];
        }
        // The previous preview model is destroyed before the new one is spawned in the same slot.
        Destroy(Player.gameObject);


        Player = Instantiate(Resources.Load("Players/" + buttonNumber)) as GameObject;
        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition = Vector3.zero;
        Player.transform.localScale = new Vector3(1300, 1300, 1300);

        StatusBg.SetActive(false);
        status.text = "Every Player have Differnt Career Mode";
        Invoke("hideCoinStatusLabel", 2);

        Animator animator =  Player.GetComponent<Animator>();
        animator.runtimeAnimatorController = Resources.Load("MC_Controller") as RuntimeAnimatorController;
        // Blend gets a whole value from 1 to 8.
        animator.SetFloat("Blend", Random.Range(1, 9));
        animator.Play("PlayerProfileAnimations");

        Player.transform.localRotation = Quaternion.Euler(0, 150, 0);
    }
    
	
    void InstantiatePlayer()
    { 
        GameObject instance = Instantiate(Resources.Load("Menus/PlayerMenu")) as GameObject;
        instance.transform.parent = transform.root.gameObject.transform;
        instance.transform.position = new Vector3(-268.6f, -161.28f, -65.28f);
        instance.transform.localScale = new Vector3(1200, 1200, 1200);
    }
	
	public void unlockItem()
	{
		// Buying deducts the price at buttonNumber-1, saves the unlock as
		// "Player"+(buttonNumber+13) and removes lock buttonNumber-1; with 400 coins and a price
		// of 150, 250 remain.
		if(GameConstants.getCoins() >= GameConstants.itemPrice[buttonNumber-1])
		{
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.itemPrice[buttonNumber-1]);
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			GameConstants.unlockItem("Player"+(buttonNumber+13));
			
			Destroy (locks[buttonNumber-1].gameObject);
			
			buyButton.SetActive(false);
			okButton.SetActive(true);
			
			StatusBg.SetActive(false);
			status.text = "bought successfully";
		}else{
			StatusBg.SetActive(false);
			
			status.text = "not enough Coins";
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			if (GameObject.FindGameObjectWithTag("MainMenu") != null)
			{
				GameObject.FindGameObjectWithTag("MainMenu").GetComponent<MainMenuListener>().updateCoins();
			}
		}
		// Either way the status text is cleared half a second later.
		Invoke("hideCoinStatusLabel",0.5f);
	}
	
	
	private void hideCoinStatusLabel()
	{
		StatusBg.SetActive(false);
		status.text = string.Empty;
	}
	
	public void selectPlayer()
	{}

	
	public void unlockItemThroughAdd()
	{
		Debug.Log (".............PPP");
		// Unlocks with no coin check, then re-checks every lock and sets OK or Buy for the current
		// choice.
		GameConstants.unlockItem("Player"+(buttonNumber+13));
		
		
		for (int i=0; i < locks.Length; i++) {
			
			if(GameConstants.isItemUnlocked("Player"+(i+14))){
				Destroy (locks[i].gameObject);
			}
		}
		
		if(GameConstants.isItemUnlocked("Player"+(buttonNumber+13))){
			buyButton.SetActive(false);
			okButton.SetActive(true);
		}else{
			okButton.SetActive(false);
			buyButton.SetActive(true);
			itemCost.text = string.Empty+GameConstants.itemPrice[buttonNumber-1];
		}
	}
	
	public void WatchAddAlertDialog(){
		Instantiate (Resources.Load ("SubMenus/UnlockCharacterDialog"));
	}

}
