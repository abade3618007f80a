/*
 * Exercises the menu flow of the game through the shared helpers of GameTest. LoadMainScene starts
 * each test, and Live<T> finds the screen that is currently showing. Open<T> runs a button handler
 * and returns the screen it brings up. StandIn.Frame and StandIn.Run advance simulated frames and
 * time, so coroutines, ad callbacks and delayed screen switches can finish before the asserts.
 * Coins and unlocks set through GameConstants before the scene loads decide what the profile and
 * cards screens show.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstLaunchAsksForANameThenOpensTheMainMenu()
	{
		// Passing null, unlike the other tests, leads to the name prompt instead of the main menu,
		// as the next asserts check.
		LoadMainScene(null);
		UserProfileData profile = Live<UserProfileData>();
		Assert.NotNull(profile);
		Assert.Null(Live<MainMenuListener>());

		profile.nameLabel.text = "Bob";
		profile.okBtnClicked();
		// Advances a little past one second; only after that do the asserts expect the profile to
		// be gone and the main menu to show the name.
		StandIn.Run(1.1f);

		Assert.Equal("Bob", GameConstants.getPlayerName());
		Assert.Null(Live<UserProfileData>());
		Assert.Equal("Bob", Live<MainMenuListener>().playerName.text);
		Assert.Equal("Bob", HeaderMenuListener.Share.playerName.text);
	}

	static UserProfileData OpenProfile()
	{
		LoadMainScene();
		return Open<UserProfileData>(Live<MainMenuListener>().editPlayerButtonClicked);
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScreensAndTheHeaderBackReturns()
	{
		LoadMainScene();
		MainMenuListener menu = Live<MainMenuListener>();
		// An argument of true leaves music and sound off, and stops the background AudioSource.
		menu.SoundOnOff(true);
		Assert.False(UFE.config.music);
		Assert.False(ControllerScript.isSoundOn());
		Assert.False(Live<BackgroundMusicController>().GetComponent<AudioSource>().isPlaying);
		menu.RateUsButtonClicked();
		menu.moreGames();
		// The order of the URLs matters: rate-us opens the store page first, then more-games opens
		// the developer page.
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=" + AdConstants.packageName, AdConstants.developerAccountLink }, StandIn.OpenedUrls);
		menu.WatchVideoAdsClicked();
		StandIn.Frame();
		// One frame lets the rewarded placement finish, which credits 100 coins starting from 0.
		Assert.Equal(new[] { "rewardedVideo" }, Advertisement.shown);
		Assert.Equal(100, GameConstants.getCoins());
		Assert.False(HeaderMenuListener.Share.back.activeSelf);

		Open<BridgeMapListener>(menu.quickStartButtonClicked);
		Assert.Equal(GameMode.MapMode, UFE.gameMode);
		Assert.Null(Live<MainMenuListener>());
		Assert.True(HeaderMenuListener.Share.back.activeSelf);
		menu = Open<MainMenuListener>(HeaderMenuListener.Share.BackButton);
		Assert.Null(Live<BridgeMapListener>());

		Open<SuddenDeathTournamentScript>(menu.GoToCareerModeScreen);
		Assert.Equal(GameMode.KnockoutMode, UFE.gameMode);
		menu = Open<MainMenuListener>(HeaderMenuListener.Share.BackButton);
		Assert.Null(Live<SuddenDeathTournamentScript>());

		Open<UserProfileData>(menu.editPlayerButtonClicked);
		Open<MainMenuListener>(HeaderMenuListener.Share.BackButton);
		Assert.Null(Live<UserProfileData>());
		// Three round trips through the back button must leave exactly one root holding the main
		// menu, not a stacked copy per visit.
		Assert.Single(StandIn.Roots, root => root.GetComponent<MainMenuListener>() != null);
	}

	[Fact]
	public void HeaderAddsCoinsPaysARewardedVideoAndRoutesBackFromVersusAndCards()
	{
		LoadMainScene();
		HeaderMenuListener header = HeaderMenuListener.Share;
		header.addCoinsButtonClicked();
		// Add-coins takes the label from 0 to 100; the rewarded video then adds another 100,
		// giving 200.
		Assert.Equal("100", header.coinsLabel.text);
		header.WatchVideoAdsClicked();
		StandIn.Frame();
		Assert.Equal("200", header.coinsLabel.text);
		Assert.Equal("You Got 100 Coins ", Live<AlertDialogManager>().descriptionLabel.text);

		Open<BridgeMapListener>(Live<MainMenuListener>().quickStartButtonClicked);
		Open<VersusMenuListener>(() => Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.OnLevelSelected(1));
		Open<CardsUnlockMenuListner>(header.BackButton);
		Assert.Null(Live<VersusMenuListener>());
		// Going back from versus also destroys the object tagged Player2, not only the menu.
		Assert.Null(GameObject.FindGameObjectWithTag("Player2"));
		Open<BridgeMapListener>(header.BackButton);
		Assert.Null(Live<CardsUnlockMenuListner>());
	}

	[Fact]
	public void ProfileBuysAFighterWithCoinsAndUnlocksAnotherByAnAd()
	{
		GameConstants.updateCoins(250);
		UserProfileData profile = OpenProfile();
		// Item button "2" maps to Player15 and locks[1], and button "3" to Player16 and locks[2].
		// So item n is Player(n+13) and lock n−1.
		profile.ItemButtonClicked(new GameObject("2"));
		Assert.True(profile.buyButton.activeSelf);
		Assert.Equal("200", profile.itemCost.text);
		// 250 coins minus the cost of 200 leaves the 50 that the header shows.
		profile.unlockItem();
		StandIn.Frame();
		Assert.Equal("bought successfully", profile.status.text);
		Assert.Equal("50", HeaderMenuListener.Share.coinsLabel.text);
		Assert.True(GameConstants.isItemUnlocked("Player15"));
		Assert.True(profile.locks[1] == null);
		Assert.True(profile.okButton.activeSelf && !profile.buyButton.activeSelf);

		profile.ItemButtonClicked(new GameObject("3"));
		WatchAddAlertDialogEditePlayer dialog = Open<WatchAddAlertDialogEditePlayer>(profile.WatchAddAlertDialog);
		Assert.Equal("1", dialog.NumberOfAdds.text);
		dialog.UnlockPlayerWithAdds();
		StandIn.Frame();
		Assert.True(GameConstants.isItemUnlocked("Player16"));
		Assert.True(profile.locks[2] == null);
		Assert.Null(Live<WatchAddAlertDialogEditePlayer>());
		// The slider reads the key the ad wrote.
		Assert.Equal(1f, dialog.TotalAdds.value);
		Assert.Equal("0", dialog.NumberOfAdds.text);
		// The ad unlock spends no coins, so the balance stays at the 50 left by the purchase.
		Assert.Equal(50, GameConstants.getCoins());

		profile.okBtnClicked();
		StandIn.Run(1.1f);
		// Player16 was selected last, so confirming stores 16 as the current fighter.
		Assert.Equal(16, GameConstants.getCurrentPlayer());
		Assert.NotNull(Live<MainMenuListener>());
	}

	// The profile opened from the main menu has no MainMenu object to refresh.
	[Fact]
	public void ProfileFromTheMainMenuRefusesAPurchaseWithoutCoinsAndClearsItsStatus()
	{
		GameConstants.updateCoins(150);
		UserProfileData profile = OpenProfile();
		profile.ItemButtonClicked(new GameObject("2"));
		// 150 is below the cost of 200, so the purchase is refused with no change to coins or
		// unlocks.
		profile.unlockItem();
		Assert.Equal("not enough Coins", profile.status.text);
		Assert.Equal(150, GameConstants.getCoins());
		Assert.False(GameConstants.isItemUnlocked("Player15"));
		// Waiting 0.6 seconds is enough for the refusal message to clear.
		StandIn.Run(0.6f);
		Assert.Equal(string.Empty, profile.status.text);
	}

	[Fact]
	public void UnlockDialogsRefuseWithoutEnoughCoinsAndLeaveTheCoins()
	{
		// 199 is one coin short of the 200 cost. A failed unlock keeps the dialog open and leaves
		// the balance unchanged.
		GameConstants.updateCoins(199);
		UserProfileData profile = OpenProfile();
		profile.ItemButtonClicked(new GameObject("2"));
		Open<WatchAddAlertDialogEditePlayer>(profile.WatchAddAlertDialog).UnlockPlayerWithCoins();
		StandIn.Frame();
		Assert.Equal("Not Enough Coins. ", Live<AlertDialogManager>().descriptionLabel.text);
		Assert.NotNull(Live<WatchAddAlertDialogEditePlayer>());
		Assert.False(GameConstants.isItemUnlocked("Player15"));
		Assert.Equal(199, GameConstants.getCoins());

		GameConstants.updateCoins(299);
		// 299 coins are also refused for level 2, so that unlock costs more than 299.
		Open<WatchAddAlertDialog>(() => Object.Instantiate(Resources.Load("SubMenus/UnlockLevelDialog"))).UnlockNextLevelCoins();
		StandIn.Frame();
		Assert.NotNull(Live<WatchAddAlertDialog>());
		Assert.True(Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.IsLevelLocked(2));
		Assert.Equal(299, GameConstants.getCoins());
	}

	[Fact]
	public void ItemUnlocksOpenProfileLocksAndTheCardsComboBecomesTheBelt()
	{
		GameConstants.unlockItem("Player16");
		// Player17 is expected to stay locked, so locks[3] remains after this call.
		GameConstants.unlockItem2("Player17", 2);
		GameObject[] locks = OpenProfile().locks;
		Assert.True(locks[0] == null && locks[2] == null);
		Assert.True(locks[1] != null && locks[3] != null);

		UFE.gameMode = GameMode.MapMode;
		BridgeMapListener.currentLevelNumber = 13;
		CardsUnlockMenuListner cards = Open<CardsUnlockMenuListner>(() => Object.Instantiate(Resources.Load("SubMenus/CardsMenu")));
		// Level 13 in map mode gives combo 7. Lock slot 6 is cleared while slot 7 stays.
		Assert.Equal(7, GameConstants.unlockCombo);
		Assert.True(cards.locks[6] == null && cards.locks[7] != null);
		Open<VersusMenuListener>(cards.nextMatchButtonClicked);
		// Moving on to the next match turns the combo into belt 7. The header label and the Belt
		// renderer colour from BeltColor[7] both follow it.
		Assert.Equal(7, GameConstants.getBelt());
		Assert.Equal("7", HeaderMenuListener.Share.UnlockedCombo.text);
		Assert.Equal(GameConstants.BeltColor[7], GameObject.FindGameObjectWithTag("Belt").GetComponent<Renderer>().sharedMaterial.color);
	}
}
