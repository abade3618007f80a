/*
 * Drives the game's dialogs and ad rules through their button handlers, running frames between
 * steps and checking time scale, shown ads, coins, flags and which dialogs remain live. Dialogs
 * the project has no prefab for are built by Make, which holds the object inactive until
 * StandIn.BindFields has filled its fields, so Awake sees them. WatchAd sets the rewarded state
 * and lets the live AdController act on it. The rules tests depend on order: the reward flags are
 * cleared one per ad, level unlock before character unlock before the pin-up.
 */
using System.Linq;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using Xunit;

public class DialogTests : GameTest
{
	/// <summary>A dialog whose prefab the project does not hold: its script on a made object, fields bound before Awake.</summary>
	static T Make<T>(GameObject parent = null) where T : Component
	{
		// Unity defers Awake and OnEnable of a component added to an inactive object, so the
		// object starts inactive and the component's start-up code runs only at the
		// SetActive(true) below, after the fields are bound.
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		// Parenting happens before activation, so a dialog that destroys its parent already finds
		// it in Awake.
		if (parent != null) go.transform.parent = parent.transform;
		T script = go.AddComponent<T>();
		StandIn.BindFields(go);
		go.SetActive(true);
		return script;
	}

	static void WatchAd()
	{
		// ChangeState acts on whatever state is set here, so the state must be written first; the
		// frame afterwards lets any rewards that wait for the next update land before the caller
		// asserts.
		AdConstants.currentState = AdConstants.States.OnRewarded;
		Live<AdController>().ChangeState();
		StandIn.Frame();
	}

	static void StartFight()
	{
		UFEBridgeScript.instance.enemyIndex = 1;
		UFEBridgeScript.instance.selectMyPlayer();
		UFEBridgeScript.instance.selectEnemy();
		UFEBridgeScript.instance.fightMenuCalled();
	}

	/// <summary>
	/// Checks scene roots by their clone name, which catches screens that carry no component the
	/// test can look up with Live.
	/// </summary>
	static bool RootNamed(string name) { return StandIn.Roots.Any(r => r.name == name); }

	// ---- rewarded-ad callbacks ----

	[Fact]
	public void PinUpAdStandsThePlayerUpAndClosesTheDialog()
	{
		LoadMainScene();
		StartFight();
		// Life is zeroed first, so the StandUp assertion shows a full refill to the character's
		// lifePoints rather than a life that was never lost.
		UFE.player1.life = 0;
		PinUpDialogListener dialog = Make<PinUpDialogListener>();
		StandIn.Frame();
		Assert.Equal(0f, Time.timeScale);
		dialog.StandUp();
		StandIn.Frame();
		Assert.Equal(UFE.player1.character.lifePoints, UFE.player1.life);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Live<PinUpDialogListener>());
		// The flag is cleared and no coins are paid, so standing up is the only reward for this
		// ad.
		Assert.False(GameConstants.PinUpButtonClick);
		Assert.Equal(0, GameConstants.getCoins());
	}

	[Fact]
	public void NoVideoShowsAnAlertAndSendsTheEvent()
	{
		LoadMainScene();
		// With no ad ready, the click gives the alert (its text has a trailing space), one
		// rewarded_watch event whose state is NO_VIDEO, no shown ad and no coins.
		Advertisement.noneReady = true;
		HeaderMenuListener.Share.WatchVideoAdsClicked();
		StandIn.Frame();
		Assert.Equal("No Video Available ", Live<AlertDialogManager>().descriptionLabel.text);
		var sent = Analytics.sentEvents.Single(e => e.Key == "rewarded_watch").Value;
		Assert.Equal("NO_VIDEO", sent["state"]);
		Assert.Empty(Advertisement.shown);
		Assert.Equal(0, GameConstants.getCoins());
	}

	// ---- pause menu and alerts ----

	[Fact]
	public void PauseMenuStopsTimeResumesAndQuitsAfterConfirm()
	{
		LoadMainScene();
		// The sound manager is built first so the pause menu has a crowd sound to stop and the
		// resume has one to restart.
		SoundEffectManager sounds = Make<SoundEffectManager>();
		StandIn.Frame();
		Make<PauseMenuListener>();
		StandIn.Frame();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new[] { "video" }, Advertisement.shown);
		Assert.False(sounds.crowdSoundBG.isPlaying);
		Live<PauseMenuListener>().ResumeButtonClicked();
		StandIn.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(sounds.crowdSoundBG.isPlaying);
		Assert.Null(Live<PauseMenuListener>());

		// QUICK mode decides which end screen the quit opens.
		GameConstants.mode = GameConstants.GameMode.QUICK;
		PauseMenuListener pause = Make<PauseMenuListener>();
		// The second click checks that, after OK, exactly one alert root and one quick-match end
		// menu exist, with the pause menu gone.
		pause.EndMatchButtonClicked();
		pause.EndMatchButtonClicked();
		StandIn.Frame();
		AlertDialogManager alert = Live<AlertDialogManager>();
		Assert.Equal("quitting match will result in loss of match?", alert.descriptionLabel.text);
		alert.okButtonClicked();
		StandIn.Frame();
		Assert.Null(Live<PauseMenuListener>());
		Assert.Single(StandIn.Roots, r => r.name == "AlertDialog(Clone)");
		Assert.Single(StandIn.Roots, r => r.name == "QuickMatchEndMenuManager(Clone)");
	}

	[Fact]
	public void AlertCloseDropsTheHandlersSoALaterOkQuitsNothing()
	{
		LoadMainScene();
		Make<SoundEffectManager>();
		GameConstants.mode = GameConstants.GameMode.QUICK;
		Make<PauseMenuListener>().EndMatchButtonClicked();
		StandIn.Frame();
		// The close button is asserted present first, so the later null check shows the effect of
		// enableCloseButton being false.
		Assert.NotNull(Live<AlertDialogManager>().closeButton);
		Live<AlertDialogManager>().closeButtonClicked();
		StandIn.Frame();
		Assert.Null(Live<AlertDialogManager>());

		AlertDialogManager.enableCloseButton = false;
		Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		StandIn.Frame();
		// A destroyed Unity object only compares equal to null through Unity's overloaded ==,
		// which Assert.Null does not use, so the check is written with ==.
		Assert.True(Live<AlertDialogManager>().closeButton == null);
		// The first alert was closed, not confirmed; an OK on this new alert leaving the pause
		// menu live and opening no end menu shows the old quit handler was dropped on close.
		Live<AlertDialogManager>().okButtonClicked();
		StandIn.Frame();
		Assert.NotNull(Live<PauseMenuListener>());
		Assert.False(RootNamed("QuickMatchEndMenuManager(Clone)"));
	}

	// ---- in-fight dialogs ----

	[Fact]
	public void PinUpCloseEndsTheBattleWithTheOpponentWinning()
	{
		LoadMainScene();
		StartFight();
		PinUpDialogListener dialog = Make<PinUpDialogListener>();
		StandIn.Frame();
		// Closing without an ad counts as a loss: the battle ends, player1 is cleared, the enemy
		// is recorded as winner, LostFlag is set and time runs again.
		dialog.CloseButton();
		StandIn.Frame();
		Assert.Null(UFE.player1);
		Assert.Equal(UFEBridgeScript.instance.enemyName, UFEBridgeScript.instance.winnerName);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(GameConstants.LostFlag);
		Assert.Null(Live<PinUpDialogListener>());
	}

	[Fact]
	public void LostDialogWatchVideoShowsARewardedVideo()
	{
		LoadMainScene();
		Make<LostDialogListner>().WatchVideoAdsClicked();
		// The rewarded video is shown at the click, before any frame, while the 100 coins only
		// appear after the next frame.
		Assert.Equal(new[] { "rewardedVideo" }, Advertisement.shown);
		StandIn.Frame();
		Assert.Equal(100, GameConstants.getCoins());
	}

	[Fact]
	public void RoundAlertPausesWithAnInterstitialUntilOk()
	{
		LoadMainScene();
		RoundAlertDialoge dialog = Make<RoundAlertDialoge>();
		StandIn.Frame();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new[] { "video" }, Advertisement.shown);
		dialog.OkButton();
		StandIn.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Live<RoundAlertDialoge>());
	}

	[Fact]
	public void BreakTimeDialogPausesAfterItsPopInAndCloseResumes()
	{
		LoadMainScene();
		GameObject root = new GameObject("BreakTime");
		RemoveBreakTimeVideoDialogListener dialog = Make<RemoveBreakTimeVideoDialogListener>(root);
		// At 0.5 s nothing is paused or shown; by 0.7 s time is stopped and the interstitial is
		// up, so the pause comes between those two times.
		StandIn.Run(0.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Advertisement.shown);
		StandIn.Run(0.2f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new[] { "video" }, Advertisement.shown);
		dialog.closeDialogButtonClicked();
		StandIn.Frame();
		Assert.Equal(1f, Time.timeScale);
		// Closing destroys the parent root as well as the dialog and opens the round-up scoring
		// menu.
		Assert.True(root == null);
		Assert.True(RootNamed("RoundUpScoringMenu(Clone)"));
	}

	[Fact]
	public void RateUsOpensTheStorePageAndRecordsTheRating()
	{
		// No main scene is loaded; the menu alone opens the store page for
		// AdConstants.packageName, records the rating and removes itself.
		Make<RateUsMenuListener>().RateNowButtonClicked();
		StandIn.Frame();
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=" + AdConstants.packageName }, StandIn.OpenedUrls);
		Assert.True(ControllerScript.hasUserRatedApp());
		Assert.Null(Live<RateUsMenuListener>());
	}

	[Fact]
	public void NoVideoDialogShowsItsTextAndOkCloses()
	{
		// The static text is set before Make so the dialog reads it at start-up; it is checked
		// after one frame.
		NoVideoAlertDialogManager.descriptionText = "No Video Available";
		NoVideoAlertDialogManager dialog = Make<NoVideoAlertDialogManager>();
		StandIn.Frame();
		Assert.Equal("No Video Available", dialog.description.text);
		dialog.okButtonClicked();
		StandIn.Frame();
		Assert.Null(Live<NoVideoAlertDialogManager>());
	}

	[Fact]
	public void KnockoutSummaryShowsItsTextAndOkCloses()
	{
		// The label is asserted with no frame run, so it is already filled when Make activates the
		// object.
		KnockoutSummaryManager.descriptionText = "Round 2 won";
		KnockoutSummaryManager dialog = Make<KnockoutSummaryManager>();
		Assert.Equal("Round 2 won", dialog.descriptionLabel.text);
		dialog.okButtonClicked();
		StandIn.Frame();
		Assert.Null(Live<KnockoutSummaryManager>());
	}

	[Fact]
	public void InfiniteEndDialogOkEndsTheBattle()
	{
		LoadMainScene();
		Live<MainMenuListener>().multiEnemiesButtonClicked();
		StandIn.Frame();
		// Two wins keep player1 in the fight, which the assertion after them checks before the
		// dialog's OK ends the battle with the enemy as winner.
		UFE.EndBattle(1);
		StandIn.Frame();
		UFE.EndBattle(1);
		StandIn.Frame();
		Assert.NotNull(UFE.player1);
		GameObject dialog = (GameObject)Object.Instantiate(Resources.Load("SubMenus/InfiniteEndDialog"));
		StandIn.Frame();
		dialog.GetComponent<InfiniteEndDialog>().OnOKButtonClick();
		StandIn.Frame();
		Assert.Null(UFE.player1);
		Assert.Equal(UFEBridgeScript.instance.enemyName, UFEBridgeScript.instance.winnerName);
		Assert.True(dialog == null);
	}

	// ---- rules ----

	[Fact]
	public void RewardGoesToOneFlagInOrderAndPaysOncePerAd()
	{
		LoadMainScene();
		Live<MainMenuListener>().quickStartButtonClicked();
		HeaderMenuListener.Share.updateProfileButtonClicked();
		StandIn.Frame();
		UserProfileData profile = Live<UserProfileData>();
		// Picks the item named 3 and opens the ad-unlock dialog, which sets up the character
		// reward later checked as Player16.
		profile.ItemButtonClicked(new GameObject("3"));
		profile.WatchAddAlertDialog();
		StartFight();
		Make<PinUpDialogListener>();
		StandIn.Frame();
		// All three flags are set together, so each ad below shows which one takes priority.
		GameConstants.LevelUnlockButton = GameConstants.CharacterUnlockButton = GameConstants.PinUpButtonClick = true;

		// First ad: only the level flag is spent, opening level 2 and nothing else.
		WatchAd();
		Assert.False(LevelsMap.IsLevelLocked(2));
		Assert.False(GameConstants.LevelUnlockButton);
		Assert.True(GameConstants.CharacterUnlockButton && GameConstants.PinUpButtonClick);
		Assert.False(GameConstants.isItemUnlocked("Player16"));

		// Second ad: the character unlocks; level 3 stays locked, so a level unlock happens only
		// while its flag is set, and the pin-up dialog is still open.
		WatchAd();
		Assert.True(GameConstants.isItemUnlocked("Player16"));
		Assert.False(GameConstants.CharacterUnlockButton);
		Assert.True(GameConstants.PinUpButtonClick);
		Assert.True(LevelsMap.IsLevelLocked(3));
		Assert.NotNull(Live<PinUpDialogListener>());

		// Third ad stands the player up and closes the dialog; across all three ads no coins were
		// paid.
		WatchAd();
		Assert.False(GameConstants.PinUpButtonClick);
		Assert.Null(Live<PinUpDialogListener>());
		Assert.Equal(0, GameConstants.getCoins());

		// A second listener (the callback repeating) still pays one 100 for the one ad.
		Make<PluginCallBacksManager>();
		// With no flags left, the ad pays coins: 100 with two listeners rather than 200, and
		// sawRewardedAd is cleared afterwards.
		WatchAd();
		Assert.Equal(100, GameConstants.getCoins());
		Assert.False(AdConstants.sawRewardedAd);
		Assert.Equal(4, Advertisement.shown.Count);
	}

	[Fact]
	public void BannerAndInterstitialOnlyWhileAdsAreOn()
	{
		// isfirstTime is cleared first; with it false, loading the main scene shows an
		// interstitial, the banner and the ads-block button.
		GameConstants.isfirstTime = false;
		LoadMainScene();
		Assert.Equal(new[] { "video" }, Advertisement.shown);
		Assert.True(Advertisement.Banner.isShowing);
		Assert.True(MainMenuListener.Share.AdsBlockButton.activeSelf);

		GameConstants.turnOffAds();
		// Leaving the main menu and coming back lets it recheck the ads setting, which hides the
		// banner and the button; the shown list keeps its single entry, and a round alert adds
		// none.
		MainMenuListener.Share.editPlayerButtonClicked();
		StandIn.Frame();
		Live<UserProfileData>().backButtonClicked();
		StandIn.Frame();
		Assert.Equal(new[] { "video" }, Advertisement.shown);
		Assert.False(Advertisement.Banner.isShowing);
		Assert.False(MainMenuListener.Share.AdsBlockButton.activeSelf);
		Make<RoundAlertDialoge>();
		StandIn.Frame();
		Assert.Single(Advertisement.shown);
	}

	[Fact]
	public void RemoveAdsPurchaseStaysUnpaidUntilTheStorePays()
	{
		LoadMainScene();
		// The first purchase goes to a store that does not pay, so ads stay on; only after
		// SetPaysForTest(true) does the same call turn them off.
		MainMenuListener.Share.AdsBlock();
		Assert.True(AdConstants.shoudDisplayAds());
		Store.SetPaysForTest(true);
		MainMenuListener.Share.AdsBlock();
		Assert.False(AdConstants.shoudDisplayAds());
	}

	[Fact]
	public void SlidingMenuPausesShowsButtonsAfterTheSlideAndRecordsTheRating()
	{
		MoreGamesSlidingMenuManager menu = Make<MoreGamesSlidingMenuManager>();
		// After 0.8 s the closed menu rests at x = -334.9; a knob click then pauses time and shows
		// the dark background at once.
		StandIn.Run(0.8f);
		Assert.Equal(-334.9f, menu.slidingBackground.transform.localPosition.x, 3);
		menu.knobArrowButtonClicked();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(menu.transparentBackgroudImage.activeSelf);
		// The buttons are still hidden 0.5 s after the click and shown by 0.8 s, with the slide
		// ended at x = 28.18.
		StandIn.Run(0.5f);
		Assert.False(menu.rateUsButton.activeSelf);
		StandIn.Run(0.3f);
		Assert.True(menu.rateUsButton.activeSelf && menu.facebookButton.activeSelf);
		Assert.Equal(28.18f, menu.slidingBackground.transform.localPosition.x, 3);

		// Rating from the menu records it and opens exactly one URL.
		menu.rateusButtonClicked();
		Assert.True(ControllerScript.hasUserRatedApp());
		Assert.Single(StandIn.OpenedUrls);

		// The second knob click resumes time and hides the buttons and the background.
		menu.knobArrowButtonClicked();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(menu.rateUsButton.activeSelf || menu.transparentBackgroudImage.activeSelf);
	}
}
