/*
 * Shows progress toward a reward that comes every five map levels. UpdateStatus turns
 * GameConstants.MapLevelNo into a slider position from 1 to 5 and a count of levels left. It loads
 * a half-body sprite for the current five-level band, and on every fifth level it unlocks a player
 * item. Closed removes the dialog and, if ShowComboCard is set, plays the chest and card
 * animations on the tagged objects. Share holds the last awakened instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class UnlockRewardAfterMatch : MonoBehaviour {
    public Slider TotalAdds;
    public Text NumberOfAdds;
    public int NextPLayerNumber;
    public Image CharacterImage;
    public float LevelNumber;
    public float Division, Mode;
    public static UnlockRewardAfterMatch Share;
	// Use this for initialization
    void Awake()
    {
        Share = this;
    }
	void Start () {
        UpdateStatus();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void UpdateStatus()
    {
        LevelNumber = GameConstants.MapLevelNo;
        // Mode is reused: first as the slider position, then as the number of levels left. For
        // level 12: 12 % 5 = 2, so the slider is 2 and the count shows 3. For level 15: the
        // remainder 0 becomes 5, so the slider is full and the count is 0.
        Mode = LevelNumber % 5;
        if (Mode == 0)
        {
            Mode = 5;
        }
        TotalAdds.value = Mode;
        Mode = 5 - Mode;
        NumberOfAdds.text = Mode.ToString();
        Debug.Log("levl issssss......... " + LevelNumber + "mode iss..." + Mode);

        // Each band of five levels maps to one sprite: 1–5 loads 2, 6–10 loads 3, and so on up to
        // 46–50, which loads 11. Levels outside 1–50 keep the current sprite.
        if (LevelNumber > 0 && LevelNumber <= 5)
        {
            CharacterImage.sprite = Resources.Load<Sprite>("CharacterHalfBody/" + 2);
        }
        if (LevelNumber > 5 && LevelNumber <= 10)
        {
            CharacterImage.sprite = Resources.Load<Sprite>("CharacterHalfBody/" + 3);
        }
        if (LevelNumber > 10 && LevelNumber <= 15)
        {
            CharacterImage.sprite = Resources.Load<Sprite>("CharacterHalfBody/" + 4);
        }
        if (LevelNumber > 15 && LevelNumber <= 20)
        {
            CharacterImage.sprite = Resources.Load<Sprite>("CharacterHalfBody/" + 5);
        }
        if (LevelNumber > 20 && LevelNumber <= 25)
        {
            CharacterImage.sprite = Resources.Load<Sprite>("CharacterHalfBody/" + 6);
        }
        if (LevelNumber > 25 && LevelNumber <= 30)
        {
            CharacterImage.sprite = Resources.Load<Sprite>("CharacterHalfBody/" + 7);
        }
        if (LevelNumber > 30 && LevelNumber <= 35)
        {
            CharacterImage.sprite = Resources.Load<Sprite>("CharacterHalfBody/" + 8);
        }
        if (LevelNumber > 35 && LevelNumber <= 40)
        {
            CharacterImage.sprite = Resources.Load<Sprite>("CharacterHalfBody/" + 9);
        }
        if (LevelNumber > 40 && LevelNumber <= 45)
        {
            CharacterImage.sprite = Resources.Load<Sprite>("CharacterHalfBody/" + 10);
        }
        if (LevelNumber > 45 && LevelNumber <= 50)
        {
            CharacterImage.sprite = Resources.Load<Sprite>("CharacterHalfBody/" + 11);
        }
        // Level 10 gives 10 / 5 + 1 = 3, and 3 + 13 = 16, which unlocks "Player16". Level 5
        // unlocks "Player15".
        if (LevelNumber % 5 == 0)
        {
            Division = LevelNumber / 5;
            Division += 1;
            GameConstants.unlockItem("Player" + (Division + 13));

        }
    }

    public void Closed()
    {
        // Destroy takes effect at the end of the frame, so the animation lookups below still run.
        Destroy(transform.root.gameObject);
        if (GameConstants.ShowComboCard)
        {
            // Both tags must be on active objects here, because the results are used without a
            // null check.
            Animator myAnimation = GameObject.FindGameObjectWithTag("MystryBox").GetComponent<Animator>();
            myAnimation.Play("Chest Open");
            Animator myAnimation2 = GameObject.FindGameObjectWithTag("ComboCard").GetComponent<Animator>();
            myAnimation2.Play("Card");
        }
    }

}
