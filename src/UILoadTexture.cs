/*
 * Shows a cross-promotion icon from AdConstants.crossPromoArray, read as pairs of an image address
 * at index value and a package name at value+1. After a short wait it downloads the image when a
 * network seems reachable and nothing is cached, or reuses the static cached texture; on Android
 * an already installed app is skipped for the next pair. Tapping opens the store page and advances
 * a pair; once count reaches two, the object is hidden instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class UILoadTexture : MonoBehaviour {

	public RawImage crossPromoTexture;
	string url = AdConstants.crossPromoArray[0];
	void Update () {

	}

	public int value;

	void Awake() {
		crossPromoTexture.texture = null;
	}
	void Start () {
		StartCoroutine (LoadandSetTexture ());
	}
	int count;

	IEnumerator LoadandSetTexture (){
		yield return new WaitForSeconds(0.2F);	
		bool internetPossiblyAvailable;

		switch (Application.internetReachability)
		{
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			internetPossiblyAvailable = true;
			break;
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			internetPossiblyAvailable = true;
			break;
		default:
			internetPossiblyAvailable = false;
			break;
		}
				
		if (Application.platform == RuntimePlatform.Android) {
			// An installed app starts a new run for the next pair; value is raised after
			// StartCoroutine, whose run first waits 0.2 seconds, so it reads the new index.
			if(checkPackageAppIsPresent(AdConstants.crossPromoArray[value+1]))
			{
				count++;
				if(count<2)
				{
					StartCoroutine (LoadandSetTexture());
					value = value+2;
				}
				else
				{
                    gameObject.SetActive(false);
                }
			} else if (internetPossiblyAvailable && cachePromoIcon == null) {
				url = AdConstants.crossPromoArray [value];
				if (url != string.Empty) {
					Texture2D tex;
					// A 4x4 placeholder texture; LoadImageIntoTexture replaces its size and
					// contents with the downloaded image.
					tex = new Texture2D (4, 4, TextureFormat.DXT1, false);
					using (WWW www = new WWW (url)) {
						yield return www;
						// Only a download with no error is shown and cached; a failed one leaves
						// the image empty.
						if (string.IsNullOrEmpty (www.error)) {
							www.LoadImageIntoTexture (tex);
							crossPromoTexture.texture = tex;
							cachePromoIcon = tex;
						}
					}
				} else {
					Debug.Log ("no url found");
				}
			} else if (cachePromoIcon != null) {
				Debug.Log ("icon available");
				crossPromoTexture.texture = cachePromoIcon;
			} else {
				Debug.Log ("no internet");
			}
		

		} else {
			if (internetPossiblyAvailable && cachePromoIcon == null) {
				url = AdConstants.crossPromoArray [value];
				if (url != string.Empty) {
					Texture2D tex;
					tex = new Texture2D (4, 4, TextureFormat.DXT1, false);
					using (WWW www = new WWW (url)) {
						yield return www;
						if (string.IsNullOrEmpty (www.error)) {
							www.LoadImageIntoTexture (tex);
							crossPromoTexture.texture = tex;
							cachePromoIcon = tex;
						}
					}
				} else {
					Debug.Log ("no url found");
				}
			} else if (cachePromoIcon != null) {
				Debug.Log ("icon available");
				crossPromoTexture.texture = cachePromoIcon;
			} else {
				Debug.Log ("no internet");
			}
		}
	}

	public void openUrl(){
		Application.OpenURL("https://play.google.com/store/apps/details?id="+AdConstants.crossPromoArray[value+1]);
		count++;
		if(count<2)
		{
			// The cache is cleared so the next run downloads the next pair's icon instead of
			// reusing this one.
			cachePromoIcon = null;
			value = value+2;
			StartCoroutine (LoadandSetTexture());
		}
		else
		{
            gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Static, so it is shared by all instances and survives scene loads; the first downloaded icon
	/// is reused until openUrl clears it.
	/// </summary>
	public static Texture2D cachePromoIcon;

	/// <summary>
	/// Asks Android's PackageManager for every installed package through JNI and compares names
	/// exactly.
	/// </summary>
	static bool checkPackageAppIsPresent(string package) {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject appList= packageManager.Call<AndroidJavaObject>("getInstalledPackages",0);
		
		int packageCount = appList.Call<int>("size");
		for(int i = 0; i < packageCount; i++) {
			AndroidJavaObject appInfo =appList.Call<AndroidJavaObject>("get",i);
			string installedPackage = appInfo.Get<string>("packageName");
			if(installedPackage.CompareTo(package) == 0) {
				return true;			
			}
		}
		return false;
	}
}
