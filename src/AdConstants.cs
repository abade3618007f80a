using UnityEngine;

/// <summary>
/// Ad settings and the state AdController.ChangeState acts on.
/// </summary>
public class AdConstants {

	public enum States{
		OnMainMenu,
		OnBecomeActive,
		OnMoreGames,
		OnRewarded,
		OnPause,
		OnHalfSummaryMenu
	}

	public static States currentState;

	// 1 shows the banner in menus and hides it for the match; any other value leaves it alone.
	public static int shouldBannerShowInMatch = 1;

	// Set when a rewarded video was watched to the end; the reward callback clears it.
	public static bool sawRewardedAd;
	public static int testCoins;

	public static string developerAccountLink = "https://play.google.com/store/apps/developer?id=DEVELOPER_ID";
	public static string packageName = "com.COMPANY_NAME.GAME_NAME";

	// Pairs: icon URL, then the package name of the promoted game.
	public static string[] crossPromoArray = {
		"https://example.com/PROMO_ICON_1.png", "com.COMPANY_NAME.PROMO_GAME_1",
		"https://example.com/PROMO_ICON_2.png", "com.COMPANY_NAME.PROMO_GAME_2"
	};

	/// <summary>
	/// False once GameConstants.turnOffAds has run, on this or an earlier launch.
	/// </summary>
	public static bool shoudDisplayAds()
	{
		return PlayerPrefs.GetInt ("adsRemoved", 0) == 0;
	}
}
