using UnityEngine;

/// <summary>
/// Menu music on the object tagged BGMController; the first one lives across scene loads.
/// </summary>
public class BackgroundMusicController : MonoBehaviour {

	// Optional menu prefabs; when they are not set, callers load the menus from Resources.
	public GameObject MapMenus;
	public GameObject PlayerProfileMenu;

	private static BackgroundMusicController mInstance = null;

	public static BackgroundMusicController instance {
		get
		{
			return mInstance;
		}
	}

	void Awake () {
		// Later copies, e.g. from reloading the menu scene, destroy themselves.
		if (mInstance == null) {
			mInstance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	void Start () {
		play ();
	}

	public void play()
	{
		if (ControllerScript.isSoundOn ()) {
			GetComponent<AudioSource> ().Play ();
		}
	}

	public void stop()
	{
		GetComponent<AudioSource> ().Stop ();
	}
}
