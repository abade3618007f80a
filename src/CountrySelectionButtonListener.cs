/*
 * Clicking a country button records its GameObject name as the selected opponent, then loads the
 * gameplay scene.
 */
using UnityEngine;

public class CountrySelectionButtonListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnClick()
	{
		LevelSelectionManager.instance.selectedOponentCountry = gameObject.name;
		Debug.Log ("--->>>> " + LevelSelectionManager.instance.selectedOponentCountry);
		ControllerScript.LoadGamePlayScene ();
	}
}
