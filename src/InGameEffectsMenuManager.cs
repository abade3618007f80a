/*
 * Shows blood overlays for either fighter and a low-power overlay for the own player, through a
 * single instance kept in a static field.
 */
using UnityEngine;

public class InGameEffectsMenuManager : MonoBehaviour {
	static InGameEffectsMenuManager mInstance = null;
	public static InGameEffectsMenuManager instance {
		get{
			return mInstance;
		}
	}

	public void Awake(){
		// The first instance to wake keeps the slot; any later one destroys its own game object.
		if(mInstance==null){
			mInstance = this;
		}else{
			Debug.Log ("DESTROY");
			Destroy(gameObject);
		}
	}

	public GameObject ownPlayerBlood, opponentPlayerBlood;
	public GameObject ownPlayerLowPowerBlood;

	// Use this for initialization
	void Start () {
	
	}

	public void displayOwnPlayerBoold(){
		// The overlay appears 0.2 seconds later, fades toward half alpha over 0.7 seconds, then is
		// reset and hidden by the completion callback on this object.
		Invoke ("showOwnPlayerBoold", 0.2f);
	}

	void showOwnPlayerBoold(){
		ownPlayerBlood.SetActive (true);
		iTween.FadeTo(ownPlayerBlood, iTween.Hash("alpha", 0.5f, "Time", 0.7f, "oncompletetarget", gameObject, "oncomplete", "hideOwnPlayerBoold"));
	}

	void hideOwnPlayerBoold(){
		iTween.FadeTo(ownPlayerBlood, iTween.Hash("alpha", 0, "Time", 0.0f));
		ownPlayerBlood.SetActive (false);
	}

	public void displayOpponentPlayerBoold(){
		Invoke ("showOpponentPlayerBoold", 0.2f);
	}
	
	void showOpponentPlayerBoold(){
		opponentPlayerBlood.SetActive (true);
        iTween.FadeTo(opponentPlayerBlood, iTween.Hash("alpha", 0.5f, "Time", 0.7f, "oncompletetarget", gameObject, "oncomplete", "hideOpponentPlayerBoold"));
	}
	
	void hideOpponentPlayerBoold(){
		iTween.FadeTo(opponentPlayerBlood, iTween.Hash("alpha", 0, "Time", 0.0f));
		opponentPlayerBlood.SetActive (false);
	}

	public void displayOwnLowPowerSprite(){
		ownPlayerLowPowerBlood.SetActive (true);
	}
	
	public void hideOwnLowPowerSprite(){
		ownPlayerLowPowerBlood.SetActive (false);
	}
}
