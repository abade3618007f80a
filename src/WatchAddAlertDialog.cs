/*
 * Dialog for unlocking the next map level, either through an ad reward or by paying 300 coins.
 * Start clears LevelUnlockButton, and the ad path sets it again. Each finished path destroys the
 * dialog root and instantiates the map menu from Resources.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class WatchAddAlertDialog : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GameConstants.LevelUnlockButton = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void WatchAdd()
    {
    }

    public void Closed()
    {
        // Destroy is deferred, so spawning the new menu afterward in the same call still works.
        Destroy(transform.root.gameObject);
        Instantiate(Resources.Load("Menus/MapMenu"));
    }

    public void UnlockNextLevelAdds()
    {
        // The flag is set before ChangeState, so it is already true when the controller runs.
        GameConstants.LevelUnlockButton = true;
        GameObject adObject = GameObject.FindGameObjectWithTag("UI");

        // With no "UI" object, the ad step is skipped, but the dialog still closes and the map
        // reopens.
        if (adObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }

        Destroy(transform.root.gameObject);
        Instantiate(Resources.Load("Menus/MapMenu"));
    }

    public void UnlockNextLevelCoins()
    {
        // Exactly 300 coins is enough and leaves 0.
        if (GameConstants.getCoins() >= 300)
        {
            LevelsMap.CompleteLevel(BridgeMapListener.currentLevelNumber, 3);
            GameConstants.updateCoins(GameConstants.getCoins() - 300);
            // The header coin display is refreshed only if a header exists.
            if (GameObject.FindGameObjectWithTag("Header")!=null)
            {
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            }
            Destroy(transform.root.gameObject);
            Instantiate(Resources.Load("Menus/MapMenu"));
        }
        else
        {
            // Here the dialog stays open and an alert is added on top of it.
            AlertDialogManager.descriptionText = "Not Enough Coins. ";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
}
