/*
 * Holds level-selection state across scenes and persists unlock progress and star ratings in
 * PlayerPrefs. Awake keeps the first instance alive through scene loads and destroys any later
 * copy. Continents are numbered 0 to 5, and teamsForContinent maps each number to team codes. The
 * same numbers key the per-map unlock records and the team codes key the star records, and both
 * the reset and the unlock-all methods walk through them that way.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour {

	private static LevelSelectionManager mInstance=null;

	[HideInInspector]
	public int selectedMapNumber;

	[HideInInspector]
	public int selectedCountryNumber;

	[HideInInspector]
	public string selectedOponentCountry=string.Empty;

	[HideInInspector]
	public string selectedOwnCountry=string.Empty;

	[HideInInspector]
	public int totalNumberOfMaps=5;

	public static LevelSelectionManager instance{get{return mInstance;}}

	public void Awake(){
		if(mInstance==null){
			mInstance = this;
			DontDestroyOnLoad(gameObject);
		}
		else{
			Destroy(gameObject);	
		}
	}
	// Use this for initialization
	void Start () {
		// Reads the saved team, so it is empty until setSelectedOwnTeam has been called in some
		// run.
		selectedOwnCountry = selectedOwnTeam();

	}

	public string[] teamsForContinent(int continent){

		switch(continent){
		
		case 0: return new string[]{"USA","MEX"};
				
		case 1: return new string[]{"HON","CRC","COL","ECU","BRA","CHI","URU","ARG"};
			
		case 2: return new string[]{"ALG","GHA","NGA","CIV","CMR"};
				
		case 3: return new string[]{"AUS"};
		
		case 4: return new string[]{"IRN","JPN","KOR"};
			
		case 5: return new string[]{"RUS","ENG","NED","GER","BEL","FRA","SUI","CRO","BIH","ESP","POR","ITA","GRE"};
		    }

		// A number outside 0 to 5 yields two empty strings rather than an empty array, so loops
		// over the result still run twice.
		return new string[]{string.Empty,string.Empty};
	}

	public string selectedOwnTeam(){
	
		return PlayerPrefs.GetString ("SELECTED_OWN_TEAM",string.Empty);
	
	}

	public void setSelectedOwnTeam(string teamName){
	
		PlayerPrefs.SetString("SELECTED_OWN_TEAM",teamName);

		PlayerPrefs.Save();

	}


	public int highestUnlockedMap(){

		return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_MAP",0);
	}

	public void setHighestUnlockedMap(int mapNumber){

		PlayerPrefs.SetInt("HIGHEST_UNLOCKED_MAP",mapNumber);
		
		PlayerPrefs.Save();
	}

	public int highestUnlockedCountryForMap(int mapNumber){
	
		// The map number is appended to the key, so map 2 reads
		// HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_2, and an unset key reads as 0.
		return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_"+mapNumber,0);

	}

	public void setHighestUnlockedCountryForMap(int mapNumber,int countryNumber){

		PlayerPrefs.SetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_"+mapNumber,countryNumber);

		PlayerPrefs.Save();

	}

	public int getStarsForCountry( string countryName){
		return PlayerPrefs.GetInt("STARS_"+countryName,0);
	}

	public void setStarsForCountry(string countryName,int stars){
		// Stars only rise: with 2 stored, passing 1 is ignored and passing 3 is stored. Unlike the
		// other setters, this one does not call PlayerPrefs.Save.
		if(stars > getStarsForCountry(countryName)){
			PlayerPrefs.SetInt ("STARS_" + countryName, stars);
		}

	}
	 
	public void resetLevelData(){
		// selected own country and oponent country is set to empty
		instance.selectedOwnCountry = string.Empty;
		instance.selectedOponentCountry = string.Empty;
		//set data in player prefs
		//HIGHEST_UNLOCKED_MAP is set to 0
		PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_MAP");
		
		//SELECTED_OWN_TEAM is set to empty
		PlayerPrefs.DeleteKey("SELECTED_OWN_TEAM");
		
		//HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_[i] is set to 0
		//STARS_[countryName] is set to 0
		
		for(int i=0;i<6;i++){
			
			PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_"+i);
			
			string[] teams = teamsForContinent(i);
			
			for(int j=0;j<teams.Length;j++){
				PlayerPrefs.DeleteKey("STARS_" + teams[j]);				
			}
		}
	}

	public void unlockAllItems(){

		// set the number of highest unlocked map to 5
		setHighestUnlockedMap (5);

		// for each continent
		for (int i = 0; i < 6; i++) {
		
			string[] teams = teamsForContinent(i);
			// Continent 3 has one team, so its highest unlocked country index becomes 0.
			setHighestUnlockedCountryForMap(i,teams.Length-1); // we dont want the length but index, hence length-1
			for(int j=0;j<teams.Length;j++){
				// setStarsForCountry only raises ratings, so 3 is written wherever fewer stars are
				// stored.
				setStarsForCountry(teams[j],3);
			}
		}
	}
}
