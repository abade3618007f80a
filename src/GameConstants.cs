using UnityEngine;

/// <summary>
/// Game-wide state and the progress saved in PlayerPrefs (name, fighter, coins, unlocks, belt and
/// each fighter's bought health and stamina).
/// </summary>
public class GameConstants {

	public enum GameMode{
		MAP,
		TUTORIAL,
		QUICK,
		TOURNAMENT,
		WORLDCUP,
		SUDDEN_DEATH
	}

	public enum Winner{
		AI
	}

	public static GameMode mode;
	public static Winner winner;

	public static bool ArrowCheck;
	public static bool LostFlag;
	// True until the first versus "next" of this run; main-menu ads wait until then.
	public static bool isfirstTime = true;
	public static bool PlayFirstTime;
	public static bool ShowComboCard;
	// Which reward a rewarded ad is for; PluginCallBacksManager checks them in order.
	public static bool LevelUnlockButton;
	public static bool CharacterUnlockButton;
	public static bool PinUpButtonClick;
	public static bool PinUpCheck;
	public static bool isPinUp;

	public static int MapLevelNo;
	public static int unlockCombo;
	public static int KnockoutCombo;
	public static int Totalwins;
	public static int enemyIndexUpdate;
	public static int wcknockoutMatch;
	public static int mySelectedTeam;

	// The match controller buttons, kept while they are hidden so they can be shown again.
	public static GameObject CFButtons;

	// One price per fighter, Player14 to Player24.
	public static int[] itemPrice = { 200, 200, 200, 200, 200, 200, 200, 200, 200, 200, 200 };

	// Belt colours by belt number 0 to 10, white up to black.
	public static Color[] BeltColor = {
		Color.white,
		Color.yellow,
		new Color (1f, 0.5f, 0f),
		Color.green,
		Color.blue,
		new Color (0.5f, 0f, 0.5f),
		Color.red,
		new Color (0.55f, 0.27f, 0.07f),
		Color.grey,
		new Color (0.35f, 0.18f, 0.05f),
		Color.black
	};

	public const string INAPPKEY_REMOVEADS = "remove_ads";

	/// <summary>
	/// Empty until the profile is saved once, which is how a first launch is told.
	/// </summary>
	public static string getPlayerName()
	{
		return PlayerPrefs.GetString ("playerName", string.Empty);
	}

	public static string getTempPlayerName()
	{
		return PlayerPrefs.GetString ("tempPlayerName", getPlayerName ());
	}

	/// <summary>
	/// Saved player ids start at 14, the free fighter.
	/// </summary>
	public static int getCurrentPlayer()
	{
		return PlayerPrefs.GetInt ("currentPlayer", 14);
	}

	public static void saveCurrentPlayer(int player)
	{
		PlayerPrefs.SetInt ("currentPlayer", player);
		PlayerPrefs.Save ();
	}

	public static int getCoins()
	{
		return PlayerPrefs.GetInt ("coins", 0);
	}

	/// <summary>
	/// Stores the new total, not a difference.
	/// </summary>
	public static void updateCoins(int coins)
	{
		PlayerPrefs.SetInt ("coins", coins);
		PlayerPrefs.Save ();
	}

	public static void unlockItem(string itemKey)
	{
		PlayerPrefs.SetInt (itemKey, 1);
		PlayerPrefs.Save ();
	}

	public static bool isItemUnlocked(string itemKey)
	{
		return PlayerPrefs.GetInt (itemKey, 0) == 1;
	}

	/// <summary>
	/// Stores a level in the key instead of 1; isItemUnlocked then reads it as locked.
	/// </summary>
	public static void unlockItem2(string itemKey, int level)
	{
		PlayerPrefs.SetInt (itemKey, level);
		PlayerPrefs.Save ();
	}

	public static bool isItemUnlocked2(string itemKey, int level)
	{
		return PlayerPrefs.GetInt (itemKey, 0) == level;
	}

	public static int getAddNumber(string itemKey)
	{
		return PlayerPrefs.GetInt (itemKey, 0);
	}

	/// <summary>
	/// The first fighter, Player14, is always owned.
	/// </summary>
	public static void unlockLimitedItems()
	{
		unlockItem ("Player14");
	}

	public static int getBelt()
	{
		return PlayerPrefs.GetInt ("belt", 0);
	}

	public static void setBelt(int belt)
	{
		PlayerPrefs.SetInt ("belt", belt);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Until health is bought, a fighter has the life points of its roster slot.
	/// </summary>
	public static int getHealth(int player)
	{
		return PlayerPrefs.GetInt ("health" + player, UFE.config.characters[player].lifePoints);
	}

	public static void setHealth(int player, int health)
	{
		PlayerPrefs.SetInt ("health" + player, health);
		PlayerPrefs.Save ();
	}

	public static int getStamina(int player)
	{
		return PlayerPrefs.GetInt ("stamina" + player, UFE.config.characters[player].maxGaugePoints);
	}

	public static void setStamina(int player, int stamina)
	{
		PlayerPrefs.SetInt ("stamina" + player, stamina);
		PlayerPrefs.Save ();
	}

	public static void loadMySelectedTeam()
	{
		mySelectedTeam = PlayerPrefs.GetInt ("mySelectedTeam", 1);
	}

	/// <summary>
	/// Saved, so ads stay off after a restart; AdConstants.shoudDisplayAds reads the same key.
	/// </summary>
	public static void turnOffAds()
	{
		PlayerPrefs.SetInt ("adsRemoved", 1);
		PlayerPrefs.Save ();
	}
}
