/*
 * Builds the pre-fight versus screen. Awake picks the enemy index by game mode, clears and
 * reselects both fighters, and applies the player's saved health and stamina. It scales enemy life
 * by map level or knockout match and fills the four bars. Buttons then lead back by mode, buy
 * health or power with coins, cycle the enemy, or open the warm-up menu. All bars treat 5000 life
 * and 2000 gauge points as full.
 */
using UnityEngine;
using UnityEngine.UI;

public class VersusMenuListener : MonoBehaviour
{
	public Text player1Name;
	public Text player2Name;
	public GameObject instruction;
	public Text instructionText;
	public CharacterInfoEditor.CharacterInfo myInfo;

	public Slider ownhealth;
	public Slider enemyHealth;
	public Slider ownGauge;
	public Slider enemyGauge;
	public GameObject arrow;

	public Color[] BeltColor;
		public static VersusMenuListener Share;
		void Start() {
		GameConstants.LostFlag = false;
		// The arrow's visibility mirrors the ArrowCheck flag.
		if (GameConstants.ArrowCheck) {
			arrow.SetActive(true);
		} else {
			arrow.SetActive (false);
		}
		HeaderMenuListener.Share.UnlockedCombo.text = GameConstants.getBelt().ToString();


		}


	void Awake()
	{
		// Share is set first so other scripts can reach this screen during the rest of setup.
		Share = this;

		player1Name.text = GameConstants.getTempPlayerName();

		UFEBridgeScript.instance.setCameraToInitialPosition();
		UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
		// Knockout keeps the index already chosen by the knockout screen. Other non-map modes
		// always use character 1.
		if(UFE.gameMode == GameMode.KnockoutMode)
		{
			UFEBridgeScript.instance.enemyIndex = UFEBridgeScript.instance.enemyIndex;
		}
		else if(UFE.gameMode == GameMode.MapMode)
		{
			// The remainder lies between 0 and 11. Level 17 gives 5, and level 24 gives 0, which
			// is then replaced by character 5.
			UFEBridgeScript.instance.enemyIndex = GameConstants.MapLevelNo %12;
			Debug.Log(UFEBridgeScript.instance.enemyIndex+" ......F:OW  "+GameConstants.MapLevelNo);
			if(UFEBridgeScript.instance.enemyIndex==14)
			{
				UFEBridgeScript.instance.enemyIndex = 30;
			}
			else if(UFEBridgeScript.instance.enemyIndex==15)
			{
				UFEBridgeScript.instance.enemyIndex = 31;
			}
			else if(UFEBridgeScript.instance.enemyIndex==16)
			{
				UFEBridgeScript.instance.enemyIndex = 32;
			}
			else if(UFEBridgeScript.instance.enemyIndex==0)
			{
				UFEBridgeScript.instance.enemyIndex = 5;
			}
	
		   Debug.Log("Enemy Index:"+UFEBridgeScript.instance.enemyIndex);
		}
		else
		{
			UFEBridgeScript.instance.enemyIndex = 1;
		}

		UFE.StopMusic();
		// Both fighters are cleared before reselection. The health and stamina assignment below
		// relies on selectMyPlayer having filled player1Character.
		UFE.config.player1Character = null;
		UFE.config.player2Character = null;
		UFEBridgeScript.instance.selectMyPlayer();


		UFEBridgeScript.instance.InstantiateEnemy();
		player2Name.text = UFEBridgeScript.instance.enemyName;

		// The player's stored health and stamina replace the character's defaults.
		UFE.config.player1Character.lifePoints = GameConstants.getHealth(GameConstants.getCurrentPlayer());
		UFE.config.player1Character.maxGaugePoints = GameConstants.getStamina(GameConstants.getCurrentPlayer());
		Debug.Log ("......................./ current player index "+(GameConstants.getCurrentPlayer()-13));
		// sharedMaterial changes the belt colour on every renderer that uses that material. The
		// colour is indexed by unlockCombo.
		GameObject.FindGameObjectWithTag ("Belt").GetComponent<Renderer> ().sharedMaterial.color = GameConstants.BeltColor [GameConstants.unlockCombo];
		GameConstants.setBelt(GameConstants.unlockCombo);


		if(UFE.gameMode ==  GameMode.KnockoutMode) {
		}
		else if (UFE.gameMode == GameMode.MapMode) {

		}
		else{
			instructionText.text = "VERSUS MENU";
		}


		myInfo = UFE.config.player1Character;

		UFE.config.player1Character=myInfo;
		// A life of 3500 fills the health bar to 0.7.
		ownhealth.value = (float)myInfo.lifePoints/5000;
		ownGauge.value =  myInfo.maxGaugePoints/2000f;
		
		if(UFE.gameMode == GameMode.MapMode)
		{
			// Enemy life grows by 120 per map level, so level 5 gives 1600 and a bar of 0.32. The
			// value is written into the shared character config.
			UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints= 1000 + 120 * GameConstants.MapLevelNo;

		}
        else if(UFE.gameMode == GameMode.KnockoutMode)
        {
			// Enemy life grows by 300 per knockout match: match 0 gives 1300 and match 2 gives
			// 1900.
			UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000 + 300 * (UFEGameConstants.getKnockoutMatchNumber()+1);
		}
		enemyHealth.value = (float)UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints/5000;
		enemyGauge.value =UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints/2000f;

	}

	public void backButtonClicked()
	{
		Debug.Log ("/////////////////////backButtonClicked");
		// Versus mode only removes the fighters. Knockout returns to the knockout screen, and map
		// mode reopens the cards menu. The menu is destroyed in every case.
		if(UFE.gameMode == GameMode.VersusMode )
		{
			Destroy(GameObject.FindGameObjectWithTag("Player1"));
			Destroy(GameObject.FindGameObjectWithTag("Player2"));
		}
		else if (UFE.gameMode == GameMode.KnockoutMode)
		{
			UFEBridgeScript.instance.GoToKnockoutModeScreen();
			Destroy(transform.root.gameObject);
			Destroy(GameObject.FindGameObjectWithTag("Player1"));
			Destroy(GameObject.FindGameObjectWithTag("Player2"));
		}
		else if (UFE.gameMode == GameMode.MapMode)
		{
			Instantiate(Resources.Load("SubMenus/CardsMenu"));
			Destroy(GameObject.FindGameObjectWithTag("Player1"));
			Destroy(GameObject.FindGameObjectWithTag("Player2"));
		}

		Destroy(transform.root.gameObject);
	}

	public void nextMatchButtonClicked()
	{
		// On the first match only, the ad controller is switched to its active state and the flag
		// is cleared.
		if(GameConstants.isfirstTime == true)
		{
			AdConstants.currentState = AdConstants.States.OnBecomeActive;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
			GameConstants.isfirstTime = false;
		}
		Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu"));
		Destroy(transform.root.gameObject);
	}

	public void changeEnemyIndexUp()
	{
		UFEBridgeScript.instance.enemyChangeIndexUp();
		player2Name.text = UFEBridgeScript.instance.enemyName;

	}

	public void changeEnemyIndexDown()
	{
		UFEBridgeScript.instance.enemyChangeIndexDown ();
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}

	void randomEnemyCountry()
	{
		int randomNo = Random.Range (1,ControllerScript.getArrayOfTeams().Length);

	}

	public void addHealth()
	{
		// A full bar returns early and spends nothing.
		if (ownhealth.value >= 1) {
			return;
		}
		// Each purchase costs 50 coins, adds 100 life, saves it for the current player and
		// refreshes the header's coin display.
		if (GameConstants.getCoins () >= 50 && UFE.config.player1Character.lifePoints < 5000) {
			UFE.config.player1Character.lifePoints += 100;
			GameConstants.setHealth (GameConstants.getCurrentPlayer (), UFE.config.player1Character.lifePoints);
			GameConstants.updateCoins (GameConstants.getCoins () - 50);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
			ownhealth.value = (float)myInfo.lifePoints / 5000;
		} else {
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
			// The dialog is told the shortfall, so 30 coins gives 20.
			CoinsAlertDialog.requiredCoins = 50 - GameConstants.getCoins ();
		}
	}

	public void addPower()
	{
		if (ownGauge.value >= 1) {
			return;
		}
		// Each purchase costs 100 coins and adds 20 gauge points while the gauge is below 2000.
		if (GameConstants.getCoins () >= 100 && UFE.config.player1Character.maxGaugePoints < 2000) {
			UFE.config.player1Character.maxGaugePoints += 20;
			GameConstants.setStamina (GameConstants.getCurrentPlayer (), UFE.config.player1Character.maxGaugePoints);
			GameConstants.updateCoins (GameConstants.getCoins () - 100);
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
			ownGauge.value = myInfo.maxGaugePoints / 2000f;
		} else {
			Instantiate (Resources.Load ("SubMenus/CoinsAlertDialog"));
			CoinsAlertDialog.requiredCoins = 100 - GameConstants.getCoins ();
		}
	}
}
