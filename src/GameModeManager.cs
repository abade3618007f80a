/*
 * Holds static tournament state shared across scenes: the selected mode, the current match number,
 * the match total and the opponent list. tournamentRandomTeamSelection fills the opponent list,
 * the title and skill helpers read by match number, and tournamentQuitAndResetStaticVariables
 * clears the list and the match number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameModeManager : MonoBehaviour {


	public enum GameMode
	{
		QUICK_MATCH,		// 0
		TOURNAMENT,			// 1
		WORLDCUP,   		// 2
		LEAGUE,				// 3
		SUDDEN_DEATH,		// 4
		QUARTERFINAL,		// 5
		WCKNOCKOUTS,		// 6
		MAP					// 7
	};

	public static GameMode mode;
	public static int tournamentMatchNumber = 0;
	public static int tournamentTotalMatches = 4;
	public static ArrayList tornamentPlayingTeams = new ArrayList();

	public static string tournamentMatchTitle(int matchNumber)
	{
		// matchNumber must be 0 to 3; any other value throws.
		string[] playingTitles = new string[] {  "Qualifying", "First Round" , "Semi Final" , "Final"};
		return playingTitles[matchNumber];
	}

	// used to random
	public static string tournamentTeamsSkillLevelPercentage(int matchNumber)
	{
		int[] percent = new int[] {60, 70, 80, 90};
		// The int overload of Random.Range excludes its upper bound and adds 0 to 8. For match 2
		// this gives "80%" to "88%".
		return string.Empty+(percent[matchNumber]+Random.Range(0,9))+"%";
	}

	public static void tournamentRandomTeamSelection()
	{
		// if null create new Array List
		if (tornamentPlayingTeams == null) {
			tornamentPlayingTeams = new ArrayList ();
		}
		string[] arrayOfTeam = ControllerScript.getArrayOfTeams ();
		// The int Random.Range excludes 9, so indices 0 to 8 are drawn.
		int randomNo = Random.Range (0, 9); // since current version have 10 teams do not increase here
		string  team = arrayOfTeam[randomNo];

		// A duplicate or the player's own team triggers another recursive draw. A new team is
		// added, and drawing continues until the list holds tournamentTotalMatches opponents.
		if (!tornamentPlayingTeams.Contains (team) &&  !team.Equals(ControllerScript.team1)) {
			tornamentPlayingTeams.Add (team);
			Debug.Log (ControllerScript.team1 +" VS "+team);
			if(tornamentPlayingTeams.Count<tournamentTotalMatches){
				tournamentRandomTeamSelection();
			}
		} else {
			tournamentRandomTeamSelection ();
		}
	}

	public static void tournamentQuitAndResetStaticVariables()
	{
		// Assumes the list is non-null. The selection method recreates it only when it is null.
		tornamentPlayingTeams.Clear ();
		tournamentMatchNumber = 0;

	}
}
