using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Mode = GameConstants.GameMode;
using static ControllerScript;

public class BehaviourTests : GameTest
{
	// A scene object with T, set up and bound as a view before it wakes.
	static T Make<T>(Action<T> setup = null) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T c = go.AddComponent<T>();
		setup?.Invoke(c);
		StandIn.BindFields(go);
		go.SetActive(true);
		return c;
	}

	/// <summary>
	/// Passes when the two vectors are less than 0.05 apart in straight-line distance, and prints
	/// both vectors on failure.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.05f, expected + " != " + actual); }

	/// <summary>
	/// The width is written as a single byte at index 19, so only widths from 0 to 255 come through
	/// unchanged; 256 would read back as 0.
	/// </summary>
	static byte[] Png(int width) { byte[] b = new byte[24]; b[1] = 80; b[2] = 78; b[3] = 71; b[19] = (byte)width; return b; }

	/// <summary>
	/// Writes the icon beside the test binary and returns it as a file URL, which the promo script
	/// can download like a web address.
	/// </summary>
	static string FileUrl(int width) { string f = Path.Combine(AppContext.BaseDirectory, "icon" + width + ".png"); File.WriteAllBytes(f, Png(width)); return new Uri(f).AbsoluteUri; }

	// Loopback server: answers one request with the icon, then stops (or after 10 s).
	static string Serve(int width)
	{
		// Binding port 0 lets the system choose a free port. The probe is stopped at once so that
		// HttpListener can take that port for the prefix.
		var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		var http = new HttpListener();
		http.Prefixes.Add(url);
		http.Start();
		Task.Run(async () =>
		{
			Task<HttpListenerContext> get = http.GetContextAsync();
			// Sends the icon only if a request arrives within 10 seconds. Passing false to Close
			// sends the body synchronously.
			if (await Task.WhenAny(get, Task.Delay(10000)) == get) get.Result.Response.Close(Png(width), false);
			// Closes the listener in either case, so each served URL answers at most once.
			http.Close();
		});
		return url + "icon.png";
	}

	static DailyRewardsScript Daily()
	{
		// The button needs both Button and Image, and it is assigned before binding so that the
		// bound field is not replaced with a blank child.
		GameObject b = new GameObject("button");
		b.AddComponent<Button>();
		b.AddComponent<Image>();
		return Make<DailyRewardsScript>(d => d.dailyChallengeButton = b);
	}

	[Fact]
	public void DailyRewardOpensAtADayAndClaimingOrClearingLocksIt()
	{
		DailyRewardsScript d = Daily();
		Button button = d.dailyChallengeButton.GetComponent<Button>();
		StandIn.Frame();
		// On a first start the countdown shows just under 24 hours, and the reward button stays
		// disabled.
		Assert.StartsWith("Time : 23 : 59 : ", d.remainingTime.text);
		Assert.False(button.enabled);
		// The first start is saved, so the next launch goes on waiting from it.
		Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("PlayDate"))).TotalSeconds < 5);

		// Stepping the saved start back 23 h 59 min leaves under a minute, so the countdown reads
		// 0 hours 0 minutes. dayCheck is called again to pick up the changed value.
		PlayerPrefs.SetString("PlayDate", DateTime.Now.AddHours(-23).AddMinutes(-59).ToString());
		d.dayCheck();
		StandIn.Frame();
		Assert.StartsWith("Time : 0 : 0 : ", d.remainingTime.text);
		// At a full 24 hours the countdown gives way to "Reward Available" and the button is
		// enabled.
		PlayerPrefs.SetString("PlayDate", DateTime.Now.AddHours(-24).ToString());
		d.dayCheck();
		StandIn.Frame();
		Assert.Equal("Reward Available", d.remainingTime.text);
		Assert.True(button.enabled);

		// Claiming restarts the wait from now.
		d.playDailyChallengeButton();
		StandIn.Frame();
		Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("PlayDate"))).TotalSeconds < 5);
		Assert.StartsWith("Time : 23 : ", d.remainingTime.text);

		// Clearing the data locks the button even though a full day has passed.
		PlayerPrefs.SetString("PlayDate", DateTime.Now.AddHours(-24).ToString());
		d.clearAllRewardsData();
		StandIn.Frame();
		Assert.False(button.enabled);
	}

	[Fact]
	public void LevelStoreOutlivesLoadsAndCountryButtonStartsAFight()
	{
		// The second manager is the copy that the singleton check should destroy.
		LevelSelectionManager first = Make<LevelSelectionManager>(), copy = Make<LevelSelectionManager>();
		first.setStarsForCountry("USA", 3);
		first.setStarsForCountry("USA", 1);
		CountrySelectionButtonListener button = new GameObject("MEX").AddComponent<CountrySelectionButtonListener>();
		// The click must restore timeScale to 1 as it starts the fight scene.
		Time.timeScale = 0;
		button.SendMessage("OnClick");
		StandIn.Frame();

		Assert.Equal("TrainingRoom", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		// The scene load destroys the button, while the first manager survives it and keeps the
		// country selection.
		Assert.True(button == null && copy == null && first != null);
		Assert.Same(first, LevelSelectionManager.instance);
		Assert.Equal("MEX", first.selectedOponentCountry);
		Assert.Equal(3, first.getStarsForCountry("USA"));
	}

	[Fact]
	public void UnlockAllThenResetLevelData()
	{
		LevelSelectionManager m = Make<LevelSelectionManager>();
		m.setSelectedOwnTeam("USA");
		m.selectedOponentCountry = "MEX";
		m.unlockAllItems();
		// After unlocking everything there are 5 maps, map 5 has 12 countries open, and every
		// country has 3 stars.
		Assert.Equal(5, m.highestUnlockedMap());
		Assert.Equal(12, m.highestUnlockedCountryForMap(5));
		Assert.Equal(3, m.getStarsForCountry("AUS"));

		m.resetLevelData();
		// After a reset, each count sums to 0 and both team names are empty.
		Assert.Equal(0, m.highestUnlockedMap() + m.highestUnlockedCountryForMap(5) + m.getStarsForCountry("USA") + m.getStarsForCountry("GRE"));
		Assert.Equal("", m.selectedOwnTeam() + m.selectedOponentCountry);
	}

	[Fact]
	public void TournamentTeamsAndManagerOnlyInATournament()
	{
		GameModeManager.tournamentQuitAndResetStaticVariables();
		GameModeManager.tournamentRandomTeamSelection();
		// The four picks must be distinct and come from the first nine teams of getArrayOfTeams.
		string[] picked = GameModeManager.tornamentPlayingTeams.Cast<string>().ToArray();
		Assert.Equal(4, picked.Length);
		Assert.Equal(4, picked.Distinct().Intersect(getArrayOfTeams().Take(9)).Count());

		// Outside a tournament the manager destroys itself, and no instance is registered.
		TorunametManagerScript outside = Make<TorunametManagerScript>();
		StandIn.Frame();
		Assert.True(outside == null && TorunametManagerScript.instance == null);
		isTorunament = true;
		team2 = -1;
		TorunametManagerScript inside = Make<TorunametManagerScript>(), copy = Make<TorunametManagerScript>();
		StandIn.Frame();
		Assert.True(copy == null);
		Assert.Same(inside, TorunametManagerScript.instance);
		Assert.InRange(team2, 0, 8);
	}

	[Fact]
	public void ModeSelectionByMode()
	{
		string shown = "";
		foreach (Mode mode in new[] { Mode.QUICK, Mode.SUDDEN_DEATH, Mode.WORLDCUP, Mode.TOURNAMENT })
		{
			GameConstants.mode = mode;
			ModeSelection s = Make<ModeSelection>();
			StandIn.Frame();
			// Each mode leaves its own set of panels active. QUICK shows only quickMode,
			// SUDDEN_DEATH only tournamentMode, WORLDCUP only worldCupMode, and TOURNAMENT all
			// three; spaces separate the modes.
			shown += (s.quickMode.activeSelf ? "q" : "") + (s.tournamentMode.activeSelf ? "t" : "") + (s.worldCupMode.activeSelf ? "w" : "") + " ";
		}
		Assert.Equal("q t w qtw ", shown);
	}

	[Fact]
	public void SettingsDefaultOnAndMatchesCounted()
	{
		Assert.True(isSoundOn());
		recordAMatchComplete();
		recordAMatchComplete();
		Assert.Equal(2, totalNumberOfMatchesPlayed());
	}

	[Fact]
	public void MusicOutlivesLoadsAndFollowsInvertedToggle()
	{
		// With sound saved as off, the background music must not start when the scene loads.
		PlayerPrefs.SetInt("soundEnabled", 0);
		LoadMainScene();
		BackgroundMusicController bgm = BackgroundMusicController.instance;
		AudioSource music = bgm.GetComponent<AudioSource>();
		Assert.False(music.isPlaying);
		MainMenuListener menu = Live<MainMenuListener>();
		menu.SoundOnOff(false); // inverted: off means sound on
		Assert.True(isSoundOn() && music.isPlaying && UFE.config.music);

		// The menu load must reset a paused timeScale, destroy the menu listener, and keep the
		// music controller and its playing source.
		Time.timeScale = 0;
		LoadMainMenuScene();
		StandIn.Run(0.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(menu == null && bgm != null);
		Assert.Same(bgm, BackgroundMusicController.instance);
		// Exactly one object with the tag means the reloaded menu did not add a second music
		// controller.
		Assert.Single(GameObject.FindGameObjectsWithTag("BGMController"));
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void SoundEffectsOnlyWhileSoundOn()
	{
		LoadMainScene();
		AudioSource music = BackgroundMusicController.instance.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		AudioClip death = new AudioClip();
		// The AudioSource and the death clip array are set before the manager wakes, so binding
		// leaves them as given.
		SoundEffectManager fx = Make<SoundEffectManager>(s => { s.gameObject.AddComponent<AudioSource>(); s.deathSoundClip = new[] { death }; });
		StandIn.Frame();
		// Starting the effects manager silences the background music and starts the crowd sound.
		Assert.False(music.isPlaying);
		Assert.True(fx.crowdSoundBG.isPlaying);
		fx.playPlayerDeathSound();
		Assert.True(fx.crowdCheeringVictory.isPlaying);

		// With sound turned off, neither the bell nor the heartbeat plays, so the only one-shot is
		// the death clip played earlier.
		PlayerPrefs.SetInt("soundEnabled", 0);
		fx.playBellSoundClip();
		fx.playHeartBeatSound();
		Assert.Equal(new[] { death }, fx.GetComponent<AudioSource>().oneShots);
		Assert.False(fx.heartBeatSound.isPlaying);
	}

	[Fact]
	public void BloodOverlayShowsThenHidesAfterFade()
	{
		InGameEffectsMenuManager fx = Make<InGameEffectsMenuManager>();
		Image blood = fx.ownPlayerBlood.AddComponent<Image>();
		fx.ownPlayerBlood.SetActive(false);
		fx.displayOwnPlayerBoold();
		// The overlay appears between 0.1 and 0.22 s, then fades to alpha 0 and is hidden again
		// within the next 0.8 s.
		StandIn.Run(0.1f);
		Assert.False(fx.ownPlayerBlood.activeSelf);
		StandIn.Run(0.12f);
		Assert.True(fx.ownPlayerBlood.activeSelf);
		StandIn.Run(0.8f);
		Assert.False(fx.ownPlayerBlood.activeSelf);
		Assert.Equal(0, blood.color.a);
	}

	[Fact]
	public void RotateSampleTurnsAfterDelayAndTime()
	{
		RotateSample r = Make<RotateSample>(s => { s.x = 30; s.y = 60; s.Delay = 0.5f; s.TimeCompletion = 1; });
		StandIn.Run(1.4f);
		Near(Vector3.zero, r.transform.eulerAngles);
		StandIn.Run(0.2f);
		Near(new Vector3(30, 60, 0), r.transform.eulerAngles);
	}

	[Fact]
	public void CrossPromoDownloadsAndButtonMovesOn()
	{
		// The array alternates an icon URL with its game's package id. This one gives icon widths
		// 7 and 8 for packages a and b.
		AdConstants.crossPromoArray = new[] { FileUrl(7), "com.x.a", FileUrl(8), "com.x.b" };
		// The download needs a reachable network; reachability otherwise stays NotReachable.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		UILoadTexture promo = Make<UILoadTexture>();
		StandIn.Run(0.3f);
		Assert.Equal(7, promo.crossPromoTexture.texture.width);

		// Opening the promo sends the store page of the current package and moves on to the next
		// icon. After the last one the promo hides.
		promo.openUrl();
		StandIn.Run(0.3f);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.x.a", StandIn.OpenedUrls.Last());
		Assert.Equal(8, promo.crossPromoTexture.texture.width);
		promo.openUrl();
		Assert.False(promo.gameObject.activeSelf);
	}

	[Fact]
	public void CrossPromoAndroidSkipsInstalledGames()
	{
		Application.platform = RuntimePlatform.Android;
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		// Package a is marked as installed, so its missing icon file is never fetched and the
		// served icon of width 9 is shown.
		AdConstants.crossPromoArray = new[] { "file:///nonexistent/a.png", "com.x.a", Serve(9), "com.x.b" };
		StandIn.InstalledPackages.Add("com.x.a");
		UILoadTexture promo = Make<UILoadTexture>();
		StandIn.Run(0.5f);
		Assert.Equal(9, promo.crossPromoTexture.texture.width);

		StandIn.InstalledPackages.Add("com.x.b");
		// With both packages installed, a new promo has nothing to show and hides, while the promo
		// already showing stays active.
		UILoadTexture both = Make<UILoadTexture>();
		StandIn.Run(0.5f);
		Assert.False(both.gameObject.activeSelf);
		Assert.True(promo.gameObject.activeSelf);
	}

	[Fact]
	public void CrossPromoOfflineEmptyUnlessCached()
	{
		AdConstants.crossPromoArray = new[] { FileUrl(7), "com.x.a", FileUrl(8), "com.x.b" };
		// Reachability stays NotReachable here, so without a cached icon nothing downloads on
		// either platform.
		Func<Texture> shown = () => { UILoadTexture promo = Make<UILoadTexture>(); StandIn.Run(0.3f); return promo.crossPromoTexture.texture; };
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.Null(shown());
		Texture2D cache = UILoadTexture.cachePromoIcon = new Texture2D(3, 3);
		Assert.Same(cache, shown());

		Application.platform = RuntimePlatform.Android;
		Assert.Same(cache, shown());
		UILoadTexture.cachePromoIcon = null;
		Assert.Null(shown());
	}

	[Fact]
	public void PushReminderReplacesOlderOnes()
	{
		// An older reminder is scheduled first to check that the new one replaces it rather than
		// joining it.
		NotificationManager.SendWithAppIcon(TimeSpan.FromDays(9), "old", "old", Color.white);
		Make<WelvitroPushNotification>(w => { w.timer = WelvitroPushNotification.Timer.Hours; w.delay = 2; });
		StandIn.Frame();
		NotificationParams n = Assert.Single(NotificationManager.Scheduled);
		Assert.Equal(Application.productName, n.Title);
		Assert.Equal("Play " + Application.productName + " now!!!", n.Message);
		// The Hours timer with a delay of 2 gives a two-hour delay.
		Assert.Equal(TimeSpan.FromHours(2), n.Delay);
	}

	[Fact]
	public void FreeCameraMovesAboveFloorWhilePointerInside()
	{
		// A pointer inside the screen locks the cursor and lets the camera move. A full Vertical
		// axis moves it 0.4 forward per frame, and it starts at a height of 1.
		Input.mousePosition = new Vector3(100, 100, 0);
		Input.SetAxis("Vertical", 1);
		BeautifyEffect.FreeCameraMove cam = Make<BeautifyEffect.FreeCameraMove>();
		StandIn.Frame();
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Near(new Vector3(0, 1, 0.4f), cam.transform.position);
		// Shift triples the step to 1.2, which takes z from 0.4 to 1.6.
		Input.SetKey(KeyCode.LeftShift, true);
		StandIn.Frame();
		Near(new Vector3(0, 1, 1.6f), cam.transform.position);
		// A pointer left of the screen stops movement, so z stays at 1.6.
		Input.mousePosition = new Vector3(-5, 100, 0);
		StandIn.Frame();
		Near(new Vector3(0, 1, 1.6f), cam.transform.position);
	}

	[Fact]
	public void SmoothFollowSettlesBehindTarget()
	{
		Transform target = new GameObject("target").transform;
		SmoothFollow follow = Make<SmoothFollow>(f => f.target = target);
		// After settling, the camera sits 10 behind and 5 above the unrotated target.
		StandIn.Run(5);
		Near(new Vector3(0, 5, -10), follow.transform.position);
		// When the target turns 90 degrees about y, "behind" becomes -x. The camera also faces the
		// target.
		target.eulerAngles = new Vector3(0, 90, 0);
		StandIn.Run(5);
		Near(new Vector3(-10, 5, 0), follow.transform.position);
		Near((target.position - follow.transform.position).normalized, follow.transform.forward);
	}

	[Fact]
	public void TimedBehavioursActOnTime()
	{
		// DestroySelf is gone after one frame. TimeToLive at 0.5 s is still alive after 0.4 s and
		// gone after 0.52 s, and the disabled Animator is enabled again within the same span.
		TimeToLive ttl = Make<TimeToLive>(t => t.LifeTime = 0.5f);
		DestroySelf self = Make<DestroySelf>();
		Animator anim = Make<SetupMyPlayerValues>(s => s.gameObject.AddComponent<Animator>().enabled = false).GetComponent<Animator>();
		StandIn.Frame();
		Assert.True(self == null);
		StandIn.Run(0.4f);
		Assert.True(ttl != null && !anim.enabled);
		StandIn.Run(0.12f);
		Assert.True(ttl == null && anim.enabled);
	}

	[Fact]
	public void MenuPlayerEnemySpawnAndStoreLink()
	{
		MenuPlayerController menu = Make<MenuPlayerController>();
		// In the versus menu the menu player is hidden, and it comes back in the main menu.
		UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
		StandIn.Frame();
		Assert.False(menu.player.activeSelf);
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		StandIn.Frame();
		Assert.True(menu.player.activeSelf);

		Transform hips = Make<EnemyInstantiationScript>().transform.GetChild(0);
		// The spawned enemy's first child is the rig's hips, at a local height of 1.142179 to 4
		// decimals.
		Assert.Equal("mixamorig:Hips", hips.name);
		Assert.Equal(1.142179f, hips.localPosition.y, 4);

		// The Android id is turned into a store page link, and it is the only URL opened.
		Make<OpenUrlOnButtonClick>(o => o.androidURL = "com.x.game").SendMessage("OnClick");
		Assert.Equal("https://play.google.com/store/apps/details?id=com.x.game", Assert.Single(StandIn.OpenedUrls));
	}

	[Fact]
	public void StadiumFightButtonStartsFight()
	{
		LoadMainScene();
		// The live main menu is destroyed so that the stadium flow starts from a clear screen.
		Object.Destroy(Live<MainMenuListener>().gameObject);
		UFEBridgeScript.instance.enemyIndex = 1;
		UFEBridgeScript.instance.selectMyPlayer();
		UFEBridgeScript.instance.selectEnemy();
		StadiumSelectMenu stadium = Make<StadiumSelectMenu>();
		// Fighting closes the stadium menu, switches to the fight state and hides the header.
		// Player 2 gets the character at enemyIndex 1.
		stadium.fightButtonClicked();
		StandIn.Frame();
		Assert.True(stadium == null);
		Assert.Equal(UFEBridgeScript.MenuState.FIGHT_MENU, UFEBridgeScript.state);
		Assert.False(UFEBridgeScript.instance.HeaderMenu.activeSelf);
		Assert.Same(UFE.config.characters[14], UFE.player1.character);
		Assert.Same(UFE.config.characters[1], UFE.player2.character);

		// Ending the battle returns to the main menu and shows the header again.
		Open<MainMenuListener>(() => UFE.EndBattle(1));
		Assert.Equal(UFEBridgeScript.MenuState.MAIN_MENU, UFEBridgeScript.state);
		Assert.True(UFEBridgeScript.instance.HeaderMenu.activeSelf);
	}

	[Fact]
	public void KnockoutButtonsByResult()
	{
		LoadMainScene();
		Object.Destroy(Live<MainMenuListener>().gameObject);
		Func<KnockoutManager> open = () => ((GameObject)Object.Instantiate(Resources.Load("SubMenus/KnockoutMenu"))).GetComponent<KnockoutManager>();
		UFEBridgeScript.instance.winnerName = "Bob";
		UFEBridgeScript.instance.enemyIndex = 4;
		// Winner Bob with enemyIndex 4 and winner Kenji with enemyIndex 2 are the two results
		// compared. Both leave the next-level button hidden and the quit button shown.
		KnockoutManager last = open();
		StandIn.Frame();
		UFEBridgeScript.instance.winnerName = "Kenji";
		UFEBridgeScript.instance.enemyIndex = 2;
		KnockoutManager lost = open();
		StandIn.Frame();
		Assert.True(!last.nextLevelBtn.activeSelf && last.quitBtn.activeSelf);
		Assert.True(!lost.nextLevelBtn.activeSelf && lost.quitBtn.activeSelf);

		// Quitting closes the knockout menu and brings back a live main menu in the main menu
		// state.
		lost.quitBtnClicked();
		StandIn.Frame();
		Assert.True(lost == null);
		Assert.NotNull(Live<MainMenuListener>());
		Assert.Equal(UFEBridgeScript.MenuState.MAIN_MENU, UFEBridgeScript.state);
	}
}
