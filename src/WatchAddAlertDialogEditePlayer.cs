/*
 * Dialog for unlocking the character picked in UserProfileData, either by ad or with at least 200
 * coins. UpdateStatus clears CharacterUnlockButton and shows the ad count stored under "TotalAdds"
 * plus buttonNumber. The ad path sets the flag and switches AdController to OnRewarded without
 * closing the dialog. The coin path calls unlockItem and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Tapjoy;
using UnityEngine.Advertisements;

public class WatchAddAlertDialogEditePlayer :MonoBehaviour
{
    public Slider TotalAdds;
    public Text NumberOfAdds;
    public static WatchAddAlertDialogEditePlayer Share;
    void Awake()
    {
        Share = this;
    }
    void Start()
    {
        UpdateStatus();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UnlockPlayerWithAdds()
    {
        GameConstants.CharacterUnlockButton = true;

        GameObject adObject = GameObject.FindGameObjectWithTag("UI");

        if (adObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }

    public void UnlockPlayerWithCoins()
    {
        // Only the balance is checked here. This class does not subtract any coins.
        if (GameConstants.getCoins() >= 200)
        {
            UserProfileData.Share.unlockItem();
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Not Enough Coins. ";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }

    public void UpdateStatus()
    {
        GameConstants.CharacterUnlockButton = false;
        TotalAdds.value = GameConstants.getAddNumber("TotalAdds" + UserProfileData.Share.buttonNumber);
        // Shows how many ads are left out of one. A stored count of 0 shows "1", and a count of 1
        // shows "0".
        NumberOfAdds.text = (1 - GameConstants.getAddNumber("TotalAdds" + UserProfileData.Share.buttonNumber)).ToString();
    }

    public void Closed()
    {
        Destroy(transform.root.gameObject);
    }
}
