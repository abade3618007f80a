/*
 * Plays fights through their menus: the versus screen with its coin purchases, the warm-up, the
 * knockout ladder, the level map with its unlocks, the rewards after a map win and the
 * infinite-enemies run. Open clicks, runs a frame and returns the screen that appeared, so each
 * step feeds the next; VersusAtLevel and WarmUpAndFight chain the common route from main menu to a
 * running fight. Make here instantiates a real prefab, so its start-up code runs as in the game.
 * Character 14 is the player's fighter and its health and stamina are read on sliders over 5000
 * and 2000.
 */
using System.Linq;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class FightTests : GameTest
{
	static T Make<T>(string prefab) where T : Component
	{
		// Awake runs during Instantiate, so the component is already set up when it is returned.
		return ((GameObject)Object.Instantiate(Resources.Load(prefab))).GetComponent<T>();
	}

	/// <summary>Main menu, quick start, a tap on the level: its versus screen.</summary>
	static VersusMenuListener VersusAtLevel(int level)
	{
		// Each level below the target is completed first so the target is open on the map and
		// selecting it goes straight to the versus screen.
		for (int i = 1; i < level; i++) LevelsMap.CompleteLevel(i, 3);
		LoadMainScene();
		Open<BridgeMapListener>(Live<MainMenuListener>().quickStartButtonClicked);
		return Open<VersusMenuListener>(() => LevelsMap.OnLevelSelected(level));
	}

	static void WarmUpAndFight()
	{
		Live<VersusMenuListener>().nextMatchButtonClicked();
		// The warm-up shows each fighter for about 5 s, so 10.2 s is past both showings and the
		// fight has begun.
		StandIn.Run(10.2f);
		Assert.NotNull(UFE.player1);
	}

	static string[] Texts(Text[] labels) { return labels.Select(t => t.text).ToArray(); }

	[Fact]
	public void VersusShowsTheLevelsEnemyAndSellsHealthAndPowerForCoins()
	{
		// 150 coins buy one health and one power step and leave 0; the later alert asks 50 for
		// health, and the caps test asks 70 with 30 coins for power, so the steps cost 50 and 100.
		GameConstants.updateCoins(150);
		VersusMenuListener versus = VersusAtLevel(1);
		Assert.Equal("Bob", versus.player1Name.text);
		Assert.Equal("Kenji", versus.player2Name.text);
		// The level 1 enemy has 1120 life, read on the slider as 1120 / 5000.
		Assert.Equal(1120 / 5000f, versus.enemyHealth.value, 4);
		versus.addHealth();
		versus.addPower();
		Assert.Equal(1300, GameConstants.getHealth(14));
		Assert.Equal(620, GameConstants.getStamina(14));
		Assert.Equal(1300 / 5000f, versus.ownhealth.value, 4);
		Assert.Equal(620 / 2000f, versus.ownGauge.value, 4);
		Assert.Equal("0", HeaderMenuListener.Share.coinsLabel.text);

		// With 0 coins, another health click opens the alert asking for the missing 50 and changes
		// neither the life points nor the coins.
		Open<CoinsAlertDialog>(versus.addHealth);
		Assert.Equal("50", Live<CoinsAlertDialog>().requiredCoinsLabel.text);
		Assert.Equal(1300, UFE.config.player1Character.lifePoints);
		Assert.Equal(0, GameConstants.getCoins());
	}

	[Fact]
	public void WarmUpShowsEachFighterFiveSecondsThenTheFightRuns()
	{
		VersusMenuListener versus = VersusAtLevel(1);
		WarmUpPlayersMenuListener warmUp = Open<WarmUpPlayersMenuListener>(versus.nextMatchButtonClicked);
		// Opening the warm-up shows an interstitial, clears isfirstTime and hides the header menu.
		Assert.Equal(new[] { "video" }, Advertisement.shown);
		Assert.False(GameConstants.isfirstTime);
		Assert.False(UFEBridgeScript.instance.HeaderMenu.activeSelf);
		GameObject panel1 = warmUp.player1Name.transform.parent.gameObject, panel2 = warmUp.player2Name.transform.parent.gameObject;
		Assert.Equal("Bob", warmUp.player1Name.text);
		// At 4.9 s the first panel is still up and at 5.1 s it has switched; at 9.9 s there is no
		// fight yet and at 10.1 s the warm-up is gone and the fight menu is on.
		StandIn.Run(4.9f);
		Assert.True(panel1.activeSelf && !panel2.activeSelf);
		StandIn.Run(0.2f);
		Assert.True(!panel1.activeSelf && panel2.activeSelf);
		Assert.Equal("Kenji", warmUp.player2Name.text);
		StandIn.Run(4.8f);
		Assert.Null(UFE.player1);
		StandIn.Run(0.2f);
		Assert.Null(Live<WarmUpPlayersMenuListener>());
		Assert.Equal(UFEBridgeScript.MenuState.FIGHT_MENU, UFEBridgeScript.state);
		Assert.Same(UFE.config.characters[14], UFE.player1.character);
		// The enemy's 1120 life matches the health shown on the level 1 versus screen.
		Assert.Equal(1120, UFE.player2.life);
	}

	[Fact]
	public void KnockoutLadderLeadsToAFightWhoseWinAdvancesTheLadder()
	{
		LoadMainScene();
		SuddenDeathTournamentScript ladder = Open<SuddenDeathTournamentScript>(Live<MainMenuListener>().GoToCareerModeScreen);
		Open<CardsUnlockMenuListner>(ladder.nextButtonClicked);
		VersusMenuListener versus = Open<VersusMenuListener>(Live<CardsUnlockMenuListner>().nextMatchButtonClicked);
		Assert.Equal("Kenji", versus.player2Name.text);
		// Kenji has 1300 life on the ladder route, not the 1120 of map level 1.
		Assert.Equal(1300, UFE.config.characters[1].lifePoints);
		WarmUpAndFight();
		// A player win (EndBattle(1)) sets the knockout match number to 1 and shows only the
		// next-level button, with the header back.
		KnockoutManager result = Open<KnockoutManager>(() => UFE.EndBattle(1));
		Assert.Equal(1, UFEGameConstants.getKnockoutMatchNumber());
		Assert.True(result.nextLevelBtn.activeSelf && !result.quitBtn.activeSelf);
		Assert.True(UFEBridgeScript.instance.HeaderMenu.activeSelf);

		ladder = Open<SuddenDeathTournamentScript>(result.playNextLevelBtnClicked);
		// After one win the first rival is marked K.O, the second is to fight and the third is
		// locked; the enemy index moves to 2.
		Assert.Equal(new[] { "K.O", "Fight", "Locked" }, Texts(ladder.playerstatus).Take(3));
		Assert.Equal("1", ladder.totalKOTeamsLabel.text);
		Assert.Equal(2, UFEBridgeScript.instance.enemyIndex);
	}

	[Fact]
	public void LevelMapOpensAnOpenLevelAndUnlocksALockedOneByCoinsOrAnAd()
	{
		// 300 coins pay exactly for one level unlock, leaving 0.
		GameConstants.updateCoins(300);
		LoadMainScene();
		PointNextLevel pointer = Open<PointNextLevel>(Live<MainMenuListener>().quickStartButtonClicked);
		// The pointer marks the first locked level, child 1 (level 2); after each unlock it moves
		// to the next child.
		Assert.Same(pointer.Levels.transform.GetChild(1), pointer.NextLockLevel);

		// Selecting a locked level opens the unlock dialog in place of the map.
		Open<WatchAddAlertDialog>(() => LevelsMap.OnLevelSelected(2));
		Assert.Null(Live<BridgeMapListener>());
		pointer = Open<PointNextLevel>(Live<WatchAddAlertDialog>().UnlockNextLevelCoins);
		Assert.False(LevelsMap.IsLevelLocked(2));
		Assert.Equal("0", HeaderMenuListener.Share.coinsLabel.text);
		Assert.Same(pointer.Levels.transform.GetChild(2), pointer.NextLockLevel);

		Open<WatchAddAlertDialog>(() => LevelsMap.OnLevelSelected(3));
		// The ad unlock opens level 3 only, leaves level 4 locked and costs no coins.
		pointer = Open<PointNextLevel>(Live<WatchAddAlertDialog>().UnlockNextLevelAdds);
		Assert.False(LevelsMap.IsLevelLocked(3));
		Assert.True(LevelsMap.IsLevelLocked(4));
		Assert.Same(pointer.Levels.transform.GetChild(3), pointer.NextLockLevel);
		Assert.Equal(0, GameConstants.getCoins());

		// An open level goes to the versus screen, records its number in MapLevelNo and closes the
		// map.
		Open<VersusMenuListener>(() => LevelsMap.OnLevelSelected(3));
		Assert.Equal(3, GameConstants.MapLevelNo);
		Assert.Null(Live<BridgeMapListener>());
	}

	[Fact]
	public void AMapWinShowsTheBeltCardsAndTheCharacterReward()
	{
		VersusAtLevel(5);
		WarmUpAndFight();
		// Winning level 5 opens level 6 and sets unlockCombo to 4; lock 3 is destroyed and lock 4
		// is kept, which the == null checks see through Unity's overloaded equality.
		CardsUnlockMenuListner cards = Open<CardsUnlockMenuListner>(() => UFE.EndBattle(1));
		Assert.False(LevelsMap.IsLevelLocked(6));
		Assert.Equal(4, GameConstants.unlockCombo);
		Assert.True(cards.locks[3] == null && cards.locks[4] != null);
		CardsAlert alert = Live<CardsAlert>();
		Assert.Equal("5", alert.Card.GetComponent<SpriteRenderer>().sprite.name);
		// Closing the reward plays the chest-open and card animations; the alert's OK then clears
		// ShowComboCard while the cards screen stays.
		Live<UnlockRewardAfterMatch>().Closed();
		StandIn.Frame();
		Assert.Null(Live<UnlockRewardAfterMatch>());
		Assert.Equal("Chest Open", GameObject.FindGameObjectWithTag("MystryBox").GetComponent<Animator>().playedState);
		Assert.Equal("Card", GameObject.FindGameObjectWithTag("ComboCard").GetComponent<Animator>().playedState);
		alert.okButtonClicked();
		StandIn.Frame();
		Assert.False(GameConstants.ShowComboCard);
		Assert.Null(Live<CardsAlert>());
		Assert.NotNull(Live<CardsUnlockMenuListner>());
	}

	[Fact]
	public void InfiniteEnemiesFightsInARowUntilALossShowsTheEndDialog()
	{
		LoadMainScene();
		Live<MainMenuListener>().multiEnemiesButtonClicked();
		StandIn.Frame();
		Assert.Null(Live<MainMenuListener>());
		// The run starts against character 2, and each win moves the enemy to the next character,
		// 2 + win.
		Assert.Same(UFE.config.characters[2], UFE.player2.character);
		// The tagged object stands for the wins counter, hidden during each mini warm-up and shown
		// again once the warm-up ends by 5.4 s.
		GameObject wins = new GameObject("wins");
		wins.tag = "totalNOofWins";
		for (int win = 1; win <= 2; win++)
		{
			Open<MiniWarmUpMenuListener>(() => UFE.EndBattle(1));
			Assert.Same(UFE.config.characters[2 + win], UFE.player2.character);
			Assert.False(wins.activeSelf);
			StandIn.Run(5.4f);
			Assert.Null(Live<MiniWarmUpMenuListener>());
			Assert.True(wins.activeSelf);
		}
		// A player loss (EndBattle(2)) ends the run: the main menu and header come back and the
		// dialog shows 2 victories and 40 coins.
		InfiniteEndDialog end = Open<InfiniteEndDialog>(() => UFE.EndBattle(2));
		Assert.NotNull(Live<MainMenuListener>());
		Assert.True(UFEBridgeScript.instance.HeaderMenu.activeSelf);
		Assert.Equal("2", end.victories.GetComponent<Text>().text);
		Assert.Equal("40", end.coins.GetComponent<Text>().text);
		end.OnOKButtonClick();
		StandIn.Frame();
		Assert.Null(Live<InfiniteEndDialog>());
	}

	[Fact]
	public void TheRewardCountsToEveryFifthLevelAndUnlocksAFighterThere()
	{
		// At map level 7 the bar shows 2, the progress past level 5, and the label shows 3, the
		// levels left to 10; the image is the fighter won there.
		GameConstants.MapLevelNo = 7;
		UnlockRewardAfterMatch reward = Open<UnlockRewardAfterMatch>(() => Object.Instantiate(Resources.Load("SubMenus/UnlockRewardMenu")));
		Assert.Equal(2f, reward.TotalAdds.value);
		Assert.Equal("3", reward.NumberOfAdds.text);
		Assert.Equal("3", reward.CharacterImage.sprite.name);
		Assert.False(GameConstants.isItemUnlocked("Player15") || GameConstants.isItemUnlocked("Player16"));

		// At level 5 the bar is full at 5, nothing is left to count, and Player15 is unlocked.
		GameConstants.MapLevelNo = 5;
		reward.UpdateStatus();
		Assert.Equal(5f, reward.TotalAdds.value);
		Assert.Equal("0", reward.NumberOfAdds.text);
		Assert.True(GameConstants.isItemUnlocked("Player15"));
	}

	[Fact]
	public void VersusEnemyAndItsLifeFollowTheModeAndTheLevel()
	{
		LoadMainScene();
		VersusMenuListener versus = Make<VersusMenuListener>("SubMenus/VersusMenu");
		// Outside map mode the enemy is index 1 with 1100 life; in map mode the tested lives 1120,
		// 2440 and 2560 for levels 1, 12 and 13 fit 1000 + 120 per level.
		Assert.Equal(1, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal("VERSUS MENU", versus.instructionText.text);
		Assert.Equal(1100 / 5000f, versus.enemyHealth.value, 4);

		UFE.gameMode = GameMode.MapMode;
		GameConstants.MapLevelNo = 13;
		Make<VersusMenuListener>("SubMenus/VersusMenu");
		Assert.Equal(1, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal(2560, UFE.config.characters[1].lifePoints);
		GameConstants.MapLevelNo = 12;
		versus = Make<VersusMenuListener>("SubMenus/VersusMenu");
		Assert.Equal(5, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal("Diego", versus.player2Name.text);
		Assert.Equal(2440, UFE.config.characters[5].lifePoints);
	}

	[Fact]
	public void KnockoutLadderMarksBeatenRivalsAndTellsHowTheRunStands()
	{
		LoadMainScene();
		// With match number 2 the first two rivals are K.O, the third is to fight and the rest are
		// locked, and the enemy index is the next match, 3.
		UFEGameConstants.setKnockoutMatchNumber(2);
		SuddenDeathTournamentScript ladder = Open<SuddenDeathTournamentScript>(() => Object.Instantiate(Resources.Load("Menus/SuddenDeathTournament")));
		Assert.Equal(new[] { "Kenji", "Marco", "Shang", "Viktor", "Diego" }, Texts(ladder.playerNames));
		Assert.Equal(new[] { "5", "4", "3", "2", "1" }, Texts(ladder.playerRank));
		Assert.Equal(new[] { "K.O", "K.O", "Fight", "Locked", "Locked" }, Texts(ladder.playerstatus));
		Assert.Equal("Knockout all enemies.", ladder.message.text);
		Assert.Equal(3, UFEBridgeScript.instance.enemyIndex);

		// At 5 every rival is K.O with the congratulation; at 6 the statuses are empty and the
		// message says the player is out.
		UFEGameConstants.setKnockoutMatchNumber(5);
		ladder = Make<SuddenDeathTournamentScript>("Menus/SuddenDeathTournament");
		StandIn.Frame();
		Assert.All(Texts(ladder.playerstatus), status => Assert.Equal("K.O", status));
		Assert.Equal("Congratulations!!!\n You knocked out all rivals.", ladder.message.text);

		UFEGameConstants.setKnockoutMatchNumber(6);
		ladder = Make<SuddenDeathTournamentScript>("Menus/SuddenDeathTournament");
		StandIn.Frame();
		Assert.All(Texts(ladder.playerstatus), status => Assert.Equal(string.Empty, status));
		Assert.Equal("You are knocked out !!!", ladder.message.text);
	}

	[Fact]
	public void HealthAndPowerStopAtTheirCapsAndTheAlertAsksForTheShortfall()
	{
		// Health and stamina at 5000 and 2000, the slider maximums, make both purchases do
		// nothing: no alert, coins kept.
		GameConstants.setHealth(14, 5000);
		GameConstants.setStamina(14, 2000);
		GameConstants.updateCoins(1000);
		LoadMainScene();
		VersusMenuListener versus = Make<VersusMenuListener>("SubMenus/VersusMenu");
		versus.addHealth();
		versus.addPower();
		StandIn.Frame();
		Assert.Null(Live<CoinsAlertDialog>());
		Assert.Equal(1000, GameConstants.getCoins());
		Assert.Equal(5000, GameConstants.getHealth(14));
		Assert.Equal(2000, GameConstants.getStamina(14));

		// Power costs 100, so with 30 coins the alert asks for the 70 missing and no coins are
		// taken.
		GameConstants.setStamina(14, 600);
		GameConstants.updateCoins(30);
		versus = Make<VersusMenuListener>("SubMenus/VersusMenu");
		Assert.Equal("70", Open<CoinsAlertDialog>(versus.addPower).requiredCoinsLabel.text);
		Assert.Equal(30, GameConstants.getCoins());
	}

	// The ladder's alert handler goes with the ladder.
	[Fact]
	public void AfterPlayAgainALaterAlertLeavesTheKnockoutProgressAndOpensNoMainMenu()
	{
		// Match number 8 makes the ladder's next button ask to play again; its OK resets the
		// number to 0, closes the ladder and opens the main menu.
		UFEGameConstants.setKnockoutMatchNumber(8);
		LoadMainScene();
		Open<SuddenDeathTournamentScript>(Live<MainMenuListener>().GoToCareerModeScreen).nextButtonClicked();
		StandIn.Frame();
		Assert.Equal("you knockout all enemies, want to play again?", Live<AlertDialogManager>().descriptionLabel.text);
		Open<MainMenuListener>(Live<AlertDialogManager>().okButtonClicked);
		Assert.Equal(0, UFEGameConstants.getKnockoutMatchNumber());
		Assert.Null(Live<SuddenDeathTournamentScript>());

		// The later alert's OK leaves the match number at 3 and adds no second main menu.
		UFEGameConstants.setKnockoutMatchNumber(3);
		HeaderMenuListener.Share.WatchVideoAdsClicked();
		StandIn.Frame();
		Live<AlertDialogManager>().okButtonClicked();
		StandIn.Frame();
		Assert.Equal(3, UFEGameConstants.getKnockoutMatchNumber());
		Assert.Single(StandIn.Roots, root => root.GetComponent<MainMenuListener>() != null);
	}
}
