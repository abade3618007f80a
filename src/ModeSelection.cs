using UnityEngine;

public class ModeSelection : MonoBehaviour {
	public GameObject quickMode;
	public GameObject tournamentMode;
	public GameObject worldCupMode;
	// Use this for initialization
	void Start () {
	
		// Each known mode enables exactly one of the three objects. Any other mode, such as
		// TOURNAMENT, changes none of them and leaves the scene's defaults.
		if(GameConstants.mode == GameConstants.GameMode.QUICK){

			//to make tournament object disable 
			tournamentMode.SetActive(false);
		
			//to make quick game object enable
			quickMode.SetActive(true);

			worldCupMode.SetActive(false);
		
		

		}else if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH){
		
			tournamentMode.SetActive(true);
			
			quickMode.SetActive(false);

			worldCupMode.SetActive(false);
		
		}else if(GameConstants.mode == GameConstants.GameMode.WORLDCUP){
			
			worldCupMode.SetActive(true);
			
			quickMode.SetActive(false);
			
			tournamentMode.SetActive(false);
			
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
