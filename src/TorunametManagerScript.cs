/*
 * Keeps one tournament manager alive across scenes, and only while a tournament is active. The
 * first Awake in tournament mode registers the instance, survives scene loads and picks a random
 * opponent. Any other copy, or any copy outside a tournament, destroys itself.
 */
using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour
{
	private static TorunametManagerScript mInstance = null;
	private ArrayList arrayOfTeams;

	public static int depthOfTournament = 3; // for traning depth of tournament is 2 or for demo
	public int tournamentProgressStatus = 1;


	public static TorunametManagerScript instance {
		get
		{
			if(mInstance == null)
			{
				Debug.Log("Instance is null");
			}
			return mInstance;
		}
	}

	public void Awake()
	{
		// Outside a tournament the object removes itself before registering, so instance stays
		// null.
		if (!ControllerScript.isTorunament) {
			Destroy (gameObject);
			return;
		}

		if (mInstance == null) {
			mInstance = this;
			arrayOfTeams = new ArrayList ();
			Debug.Log("DontDestroyOnLoad");
			// Keeps the chosen opponent list for the whole tournament.
			DontDestroyOnLoad(gameObject);
			selectRandomTeamsForTournament();
		} else {
			Debug.Log("DESTROY");
			Destroy (gameObject);
		}

			
	}

	void Start () {

	}
	
	void Update () 
	{
		
	}

	public void selectRandomTeamsForTournament()
	{
		string[] arrayOfTeam = ControllerScript.getArrayOfTeams ();
		// Indices 0 to 8 are drawn because the upper bound 9 is excluded.
		int randomNo = Random.Range (0, 9); // since current version have 10 teams do not increase here
		string  team = arrayOfTeam[randomNo];

		if (!arrayOfTeams.Contains (team) && !team.Equals(ControllerScript.team1)) {
			arrayOfTeams.Add (team);
			// team2 receives the index, not the team name.
			ControllerScript.team2 = randomNo;
			Debug.Log (ControllerScript.team1 +" VS "+ControllerScript.team2);
		} else {
			// A team already chosen, or the player's own team, is redrawn recursively.
			selectRandomTeamsForTournament ();
		}
	}
}
