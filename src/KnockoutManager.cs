/*
 * Sets up the post-fight knockout buttons. If the player lost, next-level is hidden. A win shows
 * next-level and hides quit, except at enemyIndex 4, where only quit is shown.
 */
using UnityEngine;

public class KnockoutManager : MonoBehaviour 
{

	public GameObject resumeBtn;
	public GameObject quitBtn;
	public GameObject nextLevelBtn;

	void Start ()
	{
		if (UFEBridgeScript.instance.winnerName != GameConstants.getPlayerName()) {
			nextLevelBtn.SetActive (false);
		} else {
				if (UFEBridgeScript.instance.enemyIndex != 4) {
					nextLevelBtn.SetActive (true);
					quitBtn.SetActive (false);
				} else {
					nextLevelBtn.SetActive (false);
					quitBtn.SetActive (true);
				}
		}
	}
	
	void Update () {
		
	}

	public void restartBtnClicked()
	{

	}

	public void playNextLevelBtnClicked()
	{
		// The next knockout match number becomes the enemy index before the knockout screen opens.
		UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber();
		UFEBridgeScript.instance.GoToKnockoutModeScreen();
	}

	public void quitBtnClicked()
	{
		UFEBridgeScript.instance.mainMenuCalled();
		Destroy(transform.root.gameObject);
	}
}
