using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// On the level map menu: a tap on an open level starts that level's versus screen, a tap on a
/// locked one offers to unlock it.
/// </summary>
public class BridgeMapListener : MonoBehaviour {

	public static BridgeMapListener Share;
	// The highest open level; the pointer sits at the next, locked one.
	public static int currentLevelNumber;

	void Awake () {
		Share = this;
	}

	void Start () {
		CheckUnlockedLevel ();
		UFEBridgeScript.instance.HeaderMenu.SetActive (true);
		HeaderMenuListener.Share.back.gameObject.SetActive (true);
		LevelsMap.LevelSelected += OnLevelSelected;
	}

	void OnDestroy () {
		LevelsMap.LevelSelected -= OnLevelSelected;
	}

	public static void CheckUnlockedLevel()
	{
		currentLevelNumber = 1;
		while (currentLevelNumber < 50 && !LevelsMap.IsLevelLocked (currentLevelNumber + 1)) {
			currentLevelNumber++;
		}
	}

	void OnLevelSelected(object sender, LevelReachedEventArgs e)
	{
		if (LevelsMap.IsLevelLocked (e.Number)) {
			// The unlock dialog opens the map again when it closes.
			Instantiate (Resources.Load ("SubMenus/UnlockLevelDialog"));
		} else {
			GameConstants.MapLevelNo = e.Number;
			GameConstants.mode = GameConstants.GameMode.MAP;
			UFE.gameMode = GameMode.MapMode;
			Instantiate (Resources.Load ("SubMenus/VersusMenu"));
		}
		Destroy (transform.root.gameObject);
	}

	public void Back()
	{
		UFEBridgeScript.instance.mainMenuCalled ();
		Destroy (transform.root.gameObject);
	}
}
