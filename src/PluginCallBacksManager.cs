/*
 * Turns ad-plugin callbacks into game rewards, subscribing to AdController's static events while
 * enabled and unsubscribing when disabled. A reward is granted only when sawRewardedAd is set, and
 * the flag that started the ad decides what is given: a completed level, an unlock step for a
 * character item, a pin-up, or otherwise 100 coins. A missing video logs an analytics event and
 * shows an alert.
 */
using UnityEngine;

public class PluginCallBacksManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){
		AdController.gaveRewardMethod += GaveReward;
		AdController.noRewardedVideoMethod+= NoRewardedVideo;
		
	}

	void OnDisable(){
		AdController.gaveRewardMethod -= GaveReward;
		AdController.noRewardedVideoMethod-= NoRewardedVideo;
	}

	private void GaveReward(){
		Debug.Log ("Reward for User");
		if (AdConstants.sawRewardedAd) {
			// Cleared before granting, so one ad gives at most one reward.
			AdConstants.sawRewardedAd = false;
			if(GameConstants.LevelUnlockButton){
				GameConstants.LevelUnlockButton=false;
				Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(BridgeMapListener.currentLevelNumber,3);
				PointNextLevel.Share.PointNextPointer();
				Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap._instance.TeleportToLevelInternal(BridgeMapListener.currentLevelNumber,true);
			}
			else if(GameConstants.CharacterUnlockButton){
				Debug.Log ("..............ADD0");
					// An item takes two ads: with neither record set, the first sets the TotalAdds
					// record for the button number; with that one set, the second record is set
					// with 2.
					if (!GameConstants.isItemUnlocked("TotalAdds"+UserProfileData.Share.buttonNumber) && !GameConstants.isItemUnlocked2("TotalAdds"+UserProfileData.Share.buttonNumber,2)) {
						GameConstants.unlockItem("TotalAdds"+UserProfileData.Share.buttonNumber);
					UserProfileData.Share.unlockItemThroughAdd();
					WatchAddAlertDialogEditePlayer.Share.UpdateStatus();
					WatchAddAlertDialogEditePlayer.Share.Closed ();
				} else if (GameConstants.isItemUnlocked("TotalAdds" + UserProfileData.Share.buttonNumber)) {
						GameConstants.unlockItem2("TotalAdds"+UserProfileData.Share.buttonNumber,2);
					UserProfileData.Share.unlockItemThroughAdd();
					WatchAddAlertDialogEditePlayer.Share.UpdateStatus();
					WatchAddAlertDialogEditePlayer.Share.Closed ();
				}
				// Cleared after either branch, so a later reward is not routed here again.
				GameConstants.CharacterUnlockButton = false;
			}
			else if(GameConstants.PinUpButtonClick){
				ControlsScript.Share.PinUp();
				PinUpDialogListener.Share.GlobalClose();
				GameConstants.PinUpButtonClick =false;
			}
			else{
				AdConstants.testCoins+=100;
				// The header coin display is refreshed only when a Header-tagged object exists.
				GameConstants.updateCoins (GameConstants.getCoins () + 100);
				if (GameObject.FindGameObjectWithTag ("Header") != null) {
					GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
				}
				
				AlertDialogManager.descriptionText = "You Got 100 Coins ";
				Instantiate (Resources.Load ("SubMenus/AlertDialog"));
			}
			



		}
	}

	private void NoRewardedVideo(){
		AnalyticsManager.Instance.rewarded_watch(AnalyticsManager.rewardedstate.NO_VIDEO, -1, -1);
		Debug.Log ("No Rewarded Video");
		AlertDialogManager.descriptionText = "No Video Available ";
		Instantiate (Resources.Load ("SubMenus/AlertDialog"));
	}

}
