using System.Collections.Generic;
using UnityEngine.Analytics;

public class AnalyticsManager {

	public static AnalyticsManager Instance = new AnalyticsManager ();

	public enum rewardedstate{
		NO_VIDEO
	}

	/// <summary>
	/// Reports a rewarded-video outcome; -1 marks a value that does not apply.
	/// </summary>
	public void rewarded_watch(rewardedstate state, int level, int reward)
	{
		Dictionary<string, object> CustomParams = new Dictionary<string, object> ();
		CustomParams.Add ("state", state.ToString ());
		CustomParams.Add ("level", level);
		CustomParams.Add ("reward", reward);
		Analytics.CustomEvent ("rewarded_watch", CustomParams);
	}
}
