using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Sits on the object tagged UI. Callers set AdConstants.currentState and then call ChangeState.
/// </summary>
public class AdController : MonoBehaviour {

	// Raised after a rewarded video was watched to the end, and when none is ready.
	public static event Action gaveRewardMethod;
	public static event Action noRewardedVideoMethod;

	const string gameId = "GAME_ID";
	const string rewardedPlacement = "rewardedVideo";
	const string interstitialPlacement = "video";
	const string bannerPlacement = "banner";

	void Awake () {
		Advertisement.Initialize (gameId);
	}

	public void ChangeState()
	{
		if (AdConstants.currentState == AdConstants.States.OnRewarded) {
			showRewardedVideo ();
		} else if (AdConstants.currentState == AdConstants.States.OnMoreGames) {
			Application.OpenURL (AdConstants.developerAccountLink);
		} else if (AdConstants.shoudDisplayAds () && Advertisement.IsReady (interstitialPlacement)) {
			Advertisement.Show (interstitialPlacement);
		}
	}

	void showRewardedVideo()
	{
		if (Advertisement.IsReady (rewardedPlacement)) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleRewardedResult;
			Advertisement.Show (rewardedPlacement, options);
		} else if (noRewardedVideoMethod != null) {
			noRewardedVideoMethod ();
		}
	}

	/// <summary>
	/// Only a video watched to the end pays; a skipped or failed one gives nothing.
	/// </summary>
	void HandleRewardedResult(ShowResult result)
	{
		if (result == ShowResult.Finished) {
			AdConstants.sawRewardedAd = true;
			if (gaveRewardMethod != null) {
				gaveRewardMethod ();
			}
		}
	}

	public void ShowBannerAd()
	{
		if (AdConstants.shoudDisplayAds ()) {
			Advertisement.Banner.Show (bannerPlacement);
		}
	}

	public void HideBannerAd()
	{
		Advertisement.Banner.Hide ();
	}
}
