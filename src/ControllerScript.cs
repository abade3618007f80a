/*
 * Holds match state in static fields shared across scenes, and wraps scene loading and
 * PlayerPrefs-backed settings. Each scene loader resets the time scale, shows a loading overlay
 * and starts an asynchronous load. Sound, sharing, rating and the match count are written to
 * PlayerPrefs and saved at once. Lookup helpers turn 1-based numbers into team or player names.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour {

	public static int team1;
	public static int team2;
	public static string winningTeam;
	public static bool matchDraw;
	public static bool isTorunament;
	public static bool isRatesUS;
	public static bool isGameEnd;
	public static bool sprintEnabled;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public static void LoadGamePlayScene()
	{
		// Time scale carries over between scenes, so it is reset first; a game paused at scale 0
		// would otherwise stay frozen after loading.
		Time.timeScale = 1;
		Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		Application.LoadLevelAsync ("TrainingRoom");
	}
	
	public static void LoadMainMenuScene()
	{
		Time.timeScale = 1;
		Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		Application.LoadLevelAsync ("MainMenuScene");
	}

	public static void LoadMapMenuScene()
	{
		Time.timeScale = 1;
		Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		Application.LoadLevelAsync ("MapScene");
	}

	public static void LoadVictoryMenuScene()
	{
		Time.timeScale = 1;
		Instantiate(Resources.Load("SubMenus/LoadingMenu"));
		Application.LoadLevelAsync ("Victory Scene");
	}

	public static void displayTutorial()
	{
		// Team number 1 maps to USA in getTeamNameInt.
		team2 = 1;
		GameConstants.mode = GameConstants.GameMode.TUTORIAL;
		LoadGamePlayScene();
	}

	public static string[] getArrayOfTeams()
	{
		// Returns a new array on each call, so callers may change it. Its order differs from
		// getTeamNameInt's numbering, so an index here is not a team number.
		return new string[]{ "USA", "Mexico", "Germany", "Japan", "Spain", "Russia", "Italy", "France", "Kazakistan", "Cuba", "Argentina", "England", "Ukraine", "Philippines", "China", "South Africa", "Azerbaijan", "Poland", "Thailand", "Panama", "Venezuela", "Ireland", "Dominican", "South Korea", "Uruguay", "North Korea", "Pakistan", "India", "Indonesia" };
	}

	public static string[] getArrayOfPlayingTeams()
	{
		return new string[]{ "France", "USA", "Mexico", "Japan", "Russia", "Kazakistan", "Cuba", "Argentina", "Germany"};
	}

	public static string[] getArrayOfPlayerNames()
	{
		return new string[]{ "Francious", "Ali", "Jack", "Shang", "George", "Ahmed", "Angelo", "Bruce", "Craig"};
	}

	public static string myPlayerName = string.Empty;
	public static string tournamentPlaayingTeam = string.Empty;

	public static bool isFacebookSharingEnabled ()
	{
		// Defaults to 1 when the key is unset, so sharing starts enabled.
		// toggleFacebookSharingOnOff stores any int, but only 1 reads as enabled.
		return PlayerPrefs.GetInt ("FacebookSharing", 1) == 1;
	}

	public static void toggleFacebookSharingOnOff(int flag)
	{
		PlayerPrefs.SetInt ("FacebookSharing", flag);
		PlayerPrefs.Save ();
	}

	public static bool isSoundOn ()
	{
		return (1 == PlayerPrefs.GetInt ("soundEnabled", 1));	
	}

	public static void toggleSoundOnOff(bool shouldSoundEnabled)
	{
		// Saves the choice and starts or stops music through BackgroundMusicController.instance,
		// which must already exist. getBGMController finds the controller by tag instead.
		if (shouldSoundEnabled)
		{
			PlayerPrefs.SetInt ("soundEnabled", 1);
			BackgroundMusicController.instance.play();
		}
		else
		{
			PlayerPrefs.SetInt ("soundEnabled", 0);
			BackgroundMusicController.instance.stop();
		}
		PlayerPrefs.Save ();
	}

	public static BackgroundMusicController getBGMController()
	{
		// Searches the active scene by tag on every call rather than caching the result.
		return GameObject.FindGameObjectWithTag ("BGMController").GetComponent<BackgroundMusicController> ();
	}

	public static void userHasRatedApp()
	{
		PlayerPrefs.SetInt ("isRatesUS", 1);
		PlayerPrefs.Save ();
	}

	public static bool hasUserRatedApp()
	{
		// An unset key means not rated, since the default here is 0.
		return (1 == PlayerPrefs.GetInt ("isRatesUS", 0));
	}

	public static int rateCount = 1;

	public static void submitScoreToLeaderBoard(int score, string leaderboard_key)
	{
	}

	public static void displayLeaderBoard(string leaderboard_key)
	{
	}

	public static int totalNumberOfMatchesPlayed()
	{
		return PlayerPrefs.GetInt ("MatchedPlayed", 0);
	}

	public static void recordAMatchComplete()
	{
		// Reads, increments and writes back, so a count of 4 becomes 5 and is saved at once.
		int matchno = totalNumberOfMatchesPlayed();
		matchno++;
		PlayerPrefs.SetInt("MatchedPlayed", matchno);
		PlayerPrefs.Save ();
	}

	public static string getSocialSharingMessage ()
	{
		return "wow";
	}

	/// <summary>
	/// Maps 1 to 30 onto names. Any other number, including 0, falls through and returns an empty
	/// string.
	/// </summary>
	public static string getTeamNameInt(int TeamNumber)
	{
		string teamName = string.Empty;
		switch(TeamNumber)
		{
		case 1 : teamName = "USA"; break;
		case 2 : teamName = "Mexico"; break;
		case 3 : teamName = "Japan"; break;
		case 4 : teamName = "Russia"; break;
		case 5 : teamName = "Kazakistan"; break;
		case 6 : teamName = "Cuba"; break;
		case 7 : teamName = "Argentina"; break;
		case 8 : teamName = "Germany"; break;
		case 9 : teamName = "Ukraine"; break;
		case 10 : teamName = "Philippines"; break;
		case 11 : teamName = "China"; break;
		case 12 : teamName = "England"; break;
		case 13 : teamName = "South Africa"; break;
		case 14 : teamName = "Azerbaijan"; break;
		case 15 : teamName = "Poland"; break;
		case 16 : teamName = "Thailand"; break;
		case 17 : teamName = "Italy"; break;
		case 18 : teamName = "Panama"; break;
		case 19 : teamName = "Venezuela"; break;
		case 20 : teamName = "Ireland"; break;
		case 21 : teamName = "Dominican"; break;
		case 22 : teamName = "South Korea"; break;
		case 23 : teamName = "Uruguay"; break;
		case 24 : teamName = "North Korea"; break;
		case 25 : teamName = "Pakistan"; break;
		case 26 : teamName = "India"; break;
		case 27 : teamName = "France"; break;
		case 28 : teamName = "Indonesia"; break;
		case 29 : teamName = "Spain"; break;
		case 30 : teamName = "Nicaragua"; break;
		}
		return teamName;
	}

	/// <summary>
	/// Same pattern for 1 to 9, and other numbers give an empty string. Numbers 1 to 8 match the
	/// same index in getArrayOfPlayerNames.
	/// </summary>
	public static string getPlayerNameInt(int PlayerNumber)
	{
		string playerName = string.Empty;
		switch(PlayerNumber)
		{
		case 1 : playerName = "Ali"; break;
		case 2 : playerName = "Jack"; break;
		case 3 : playerName = "Shang"; break;
		case 4 : playerName = "George"; break;
		case 5 : playerName = "Ahmed"; break;
		case 6 : playerName = "Angelo"; break;
		case 7 : playerName = "Bruce"; break;
		case 8 : playerName = "Craig"; break;
		case 9 : playerName = "Leo"; break;
		}
		return playerName;
	}
}
