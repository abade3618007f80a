using UnityEngine;
using UnityEngine.Purchasing;

public class IAPGameConstants {

	/// <summary>
	/// Buys the remove-ads product; ads are turned off only when the store reports it paid.
	/// </summary>
	public static void IAP_NoAds()
	{
		Store.Purchase (GameConstants.INAPPKEY_REMOVEADS, PurchaseSuccessful, PurchaseFailed);
	}

	static void PurchaseSuccessful(string productId)
	{
		GameConstants.turnOffAds ();
	}

	static void PurchaseFailed(string productId)
	{
		Debug.Log ("purchase not completed " + productId);
	}
}
