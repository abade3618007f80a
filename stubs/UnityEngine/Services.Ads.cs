// Stand-ins for Unity's services: Ads (UnityEngine.Advertisements), Analytics (UnityEngine.Analytics)
// and the store's billing (UnityEngine.Purchasing). No network: once initialised an ad is ready and a
// shown video reports Finished on the next frame; a purchase answers unpaid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool isInitialized;
		/// <summary>Stand-in only: a test makes no ad ready.</summary>
		public static bool noneReady;
		/// <summary>Stand-in only: the placements shown, in order.</summary>
		public static readonly List<string> shown = new List<string>();

		public static void Initialize(string gameId, bool testMode = false) { isInitialized = true; }
		public static bool IsReady(string placementId = null) { return isInitialized && !noneReady; }
		public static void Show(string placementId) { Show(placementId, null); }
		public static void Show(string placementId, ShowOptions showOptions)
		{
			bool ready = IsReady(placementId);
			if (ready) shown.Add(placementId);
			if (showOptions?.resultCallback != null)
				StandIn.NextFrame(() => showOptions.resultCallback(ready ? ShowResult.Finished : ShowResult.Failed));
		}

		public static class Banner
		{
			/// <summary>Stand-in only: whether a banner is on screen.</summary>
			public static bool isShowing;
			public static void Show(string placementId) { if (IsReady(placementId)) isShowing = true; }
			public static void Hide(bool destroy = false) { isShowing = false; }
		}

		internal static void Reset() { isInitialized = false; noneReady = false; shown.Clear(); Banner.isShowing = false; }
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		/// <summary>Stand-in only: the events sent, in order.</summary>
		public static readonly List<KeyValuePair<string, IDictionary<string, object>>> sentEvents = new List<KeyValuePair<string, IDictionary<string, object>>>();

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			sentEvents.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
			Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData ?? new Dictionary<string, object>()));
		}
	}
}

namespace UnityEngine.Purchasing
{
	/// <summary>The store's billing: every purchase answers unpaid; only a test's own call makes it pay.</summary>
	public static class Store
	{
		static bool pays;

		public static void SetPaysForTest(bool value) { pays = value; }

		public static void Purchase(string productId, Action<string> onPaid, Action<string> onFailed)
		{
			if (pays) onPaid(productId);
			else onFailed(productId);
		}
	}
}
