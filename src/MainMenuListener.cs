/*
 * Runs the main menu screen: on start it puts the global menu and game-mode flags into their
 * main-menu values, spawns and poses the chosen player model, and fills in the avatar, name, belt
 * color, ground texture and ad state from saved settings. Most button handlers move to another
 * screen by setting the UFE CPU flags or game mode, spawning the next menu prefab, then destroying
 * this menu's root object. State is shared through the static GameConstants, AdConstants and UFE
 * members and through the static Share reference, which is set in Awake and so is ready before
 * Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class MainMenuListener : MonoBehaviour {


	public GameObject Player;
	public GameObject PlayerPostion;
	public GameObject AdsBlockButton;
    public UnityEngine.UI.Toggle musicToggle;
    public Material bg, ground;
   

	public UnityEngine.UI.Image PlayerAvatar;
	public Sprite[] PlayerAvatarArray;
	public int i; 
	public UnityEngine.UI.InputField playerName;
	public GameObject arrow;
	/// <summary>
	/// Points at the most recently awakened instance; a new main menu replaces it, and it is not
	/// cleared when the menu is destroyed.
	/// </summary>
	public static MainMenuListener Share;
	void Awake ()
	{
        Share = this;
    }

	// Use this for initialization
	void Start () {
		
		// Together with the else branch, this makes the arrow's active state equal to ArrowCheck.
		if(GameConstants.ArrowCheck)
		{
			arrow.SetActive(true);
		}
		
		else if(!GameConstants.ArrowCheck)
		{
			arrow.SetActive(false);
		}


		
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
        UFE.gameMode = GameMode.VersusMode;
		
		UFE.config.characters[0].characterName = GameConstants.getTempPlayerName();

       UFE.EnableCanvasScaler();
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
        UFE.StopMusic();
        UFEBridgeScript.instance.HeaderMenu.SetActive(true);
        if (musicToggle != null)
		{
            // Inverted because the toggle means "muted": isOn is true when UFE music is off, which
            // SoundOnOff relies on.
            musicToggle.isOn = !UFE.config.music;
		}




		GameObject adObject=GameObject.FindGameObjectWithTag("UI");

		if(adObject!=null)
		{
			// Skips the main-menu ad state on the first launch, and whenever no object tagged UI
			// exists.
			if (!GameConstants.isfirstTime)
			{
			AdConstants.currentState = AdConstants.States.OnMainMenu;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
			}
       
		}




		if (GameObject.FindGameObjectWithTag("Header")!=null)
		{
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}




		Debug.Log (".........."   + GameConstants.getCurrentPlayer ());


		        // The current player value is offset to get a resource index: for example, 14
		        // gives i = 1, which loads "Players/1" here and "CharacterAvatar/1" below.
		        i = GameConstants.getCurrentPlayer() - 13;


        	// The model is attached under PlayerPostion at zero local offset, then scaled, turned
        	// 180 degrees about Y and set to play its Idle state.
        	Player=Instantiate (Resources.Load ("Players/" + i)) as GameObject;
			Player.transform.parent = PlayerPostion.transform;
			Player.transform.localPosition = Vector3.zero;
			Player.transform.localScale = new Vector3(1200,1200,1200);

			Animator anim = Player.GetComponent<Animator>();
			anim.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
        	 Player.transform.localRotation = Quaternion.Euler (0f, 180f, 0f);
			anim.Play("Idle");

		// Replaces the ground material's texture with a copy of the texture chosen by
		// GroundTextures.TexturesNumber.
		ground.mainTexture = Instantiate (Resources.Load ("Textures/g" + GroundTextures.TexturesNumber)) as Texture2D;

		    if(AdConstants.shouldBannerShowInMatch==1 && adObject!=null)
		    GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();

         
        PlayerAvatar.sprite = Resources.Load<Sprite>("CharacterAvatar/" + i);
     
        
        HeaderMenuListener.Share.back.gameObject.SetActive(false);
       

        // Writes to sharedMaterial, so every renderer that uses this material changes color, not
        // only this belt.
        GameObject.FindGameObjectWithTag("Belt").GetComponent<Renderer>().sharedMaterial.color = GameConstants.BeltColor[GameConstants.getBelt()];
        Debug.Log("............. belt number " + GameConstants.getBelt());

         
         playerName.text = GameConstants.getPlayerName();
		 Debug.Log("............. AdConstants.shoudDisplayAds () " + AdConstants.shoudDisplayAds());
		 if(!AdConstants.shoudDisplayAds())
		 {
			 AdsBlockButton.SetActive(false);
		 }

    }

    void OnEnable ()
    {
        UFEBridgeScript.instance.setCameraToInitialPosition();

     
    }
	
	// Update is called once per frame
	void Update () {
        // The Escape key, which is the Android back button, quits the app from the main menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }




    }


   

    public void SoundOnOff(bool enable)
    {
        // The toggle's value means "muted", so it is inverted before it is passed on; isOn = true
        // turns sound effects and music off.
        enable = !enable;
        UFE.SetSoundFX(enable);
        UFE.SetMusic(enable);
        ControllerScript.toggleSoundOnOff(enable);
    }
	
	public void exitButton()
	{
		Application.Quit();
	}
	
	
    public void quickStartButtonClicked()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
        GameConstants.mode = GameConstants.GameMode.MAP;
        UFE.gameMode = GameMode.MapMode;
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);

        // Prefers the menu prefab held by BackgroundMusicController and only loads it from
        // Resources when that reference is null.
        if(BackgroundMusicController.instance.MapMenus!=null)
		{
			
			
			Debug.Log("///////////////1");
			Instantiate (BackgroundMusicController.instance.MapMenus);
		}

		else
		{
			Debug.Log("///////////////2");
			Instantiate (Resources.Load ("Menus/MapMenu"));
		}

        
        // Destroy takes effect at the end of the frame, so the new menu is created first and
        // exists before this one is gone.
        Destroy(transform.root.gameObject);
    }
    
    public void GoToCareerModeScreen()
    {
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        UFE.gameMode = GameMode.KnockoutMode;
        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        Destroy(transform.root.gameObject);
    }
    
    public void editPlayerButtonClicked()
    {
        
			if(BackgroundMusicController.instance.PlayerProfileMenu!=null)
			{
				Instantiate (BackgroundMusicController.instance.PlayerProfileMenu);
			}
			
			else
			{
				Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
			}

        Destroy(transform.root.gameObject);
    }
    
    public void settingButtonClicked()
    {
        UFE.StartOptionsScreen();
        Destroy(transform.root.gameObject);
    }

	public void clearAllClicked()
	{
		// Wipes every saved PlayerPrefs key, including the player name, coins and unlock progress
		// kept there.
		PlayerPrefs.DeleteAll ();
	}

	public void RateUsButtonClicked()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id="+AdConstants.packageName);
	} 

	public void WatchVideoAdsClicked()
	{
		// The rewarded-ad state change is only requested when an object tagged UI is present;
		// otherwise the click does nothing.
		GameObject adObject=GameObject.FindGameObjectWithTag("UI");

		if(adObject!=null)
		{
	     
		     AdConstants.currentState = AdConstants.States.OnRewarded;
		     GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
       
		}
		
	}

	


	public void AdsBlock()
	{
		IAPGameConstants.IAP_NoAds();
	}    

    public void moreGames()
	{
       Application.OpenURL (AdConstants.developerAccountLink);
	}
  
    
    public void YoutubeLink()
	{
       Application.OpenURL ("https://www.youtube.com/channel/CHANNEL_ID");
	}	
 	
	
	public void updateCoins()
	{
		playerName.text = GameConstants.getPlayerName();

		// Uses the same offset as Start, so the avatar matches the model spawned there.
		i = GameConstants.getCurrentPlayer() - 13;


		 PlayerAvatar.sprite = Resources.Load<Sprite>("CharacterAvatar/" + i);

		 Debug.Log ("character name start");
		 // Unlike Start, which renames character slot 0, this writes to the slot indexed by the
		 // raw current player value.
		 UFE.config.characters[GameConstants.getCurrentPlayer()].characterName = playerName.text;
	}
    
	
	    
    public void LockInput (UnityEngine.UI.InputField input)
    {

        // Only non-empty text is saved as tempPlayerName, which is the key Start later reads back
        // for character slot 0's name; empty input changes nothing.
        if (input.text.Length > 0)
        {

            PlayerPrefs.SetString("tempPlayerName", input.text);
            PlayerPrefs.Save();
            Debug.Log ("Text has been entered");
  


			Debug.Log ("temp player name" + input.text);

        }

        else if (input.text.Length == 0)
        {
            Debug.Log ("Main Input Empty");
        }
    }
	
	
		
	
	 public void multiEnemiesButtonClicked()
    {
		
		Debug.Log ("unlocklevels main menu......" + PlayerPrefs.GetInt("LEVELSUNLOCKED",0));
		
		
        if(AdConstants.shouldBannerShowInMatch==1)
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();

        GameConstants.Totalwins = 0;
        GameConstants.PlayFirstTime = true;
        

        
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        UFE.gameMode = GameMode.MultiEnimies;


		

		// Picks the first enemy index from the player: 2 when the current player is 14 and 1
		// otherwise, stored both globally and on the bridge.
		if(GameConstants.getCurrentPlayer()==14)
		{
			GameConstants.enemyIndexUpdate = 2;
		    UFEBridgeScript.instance.enemyIndex = GameConstants.enemyIndexUpdate;
		}

	    else
		{
			GameConstants.enemyIndexUpdate = 1;
		    UFEBridgeScript.instance.enemyIndex = GameConstants.enemyIndexUpdate;
		}




		 // These calls run in this order after the mode, CPU flags and enemy index have been set,
		 // since they read that state.
		 UFEBridgeScript.instance.selectMyPlayer();
		 UFEBridgeScript.instance.selectEnemy();
		 UFEBridgeScript.instance.fightMenuCalled();

		 UFEBridgeScript.instance.HeaderMenu.SetActive(false);



		

		Dictionary<string, object> CustomParams = new Dictionary<string, object>();
		CustomParams.Add ("InfiniteEnemieslevel", 1);
		Analytics.CustomEvent("InfiniteEnemies", CustomParams);



		// Objects are removed at the end of the frame, so the stage lookup and spawn below still
		// run in this call.
		Destroy(GameObject.FindGameObjectWithTag("Player1"));
        Destroy(transform.root.gameObject);


        GameObject stage = GameObject.FindGameObjectWithTag("Stage");
        if (stage != null)
        {
            Destroy(stage);
        }

        // The integer Random.Range excludes its upper bound, so the stage is 1, 2 or 3, loading
        // "Patch/Stage1" through "Patch/Stage3".
        int currentStage = Random.Range(1, 4);
      
        Instantiate(Resources.Load("Patch/Stage" + currentStage));


    }  
	 
 
	
	

    
}
