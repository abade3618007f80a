/*
 * Moves this marker beside the next locked level on the map. It refreshes BridgeMapListener's
 * current level, uses that number as a child index into Levels, and places itself offset from that
 * child. Share holds the last awakened instance.
 */
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class PointNextLevel : MonoBehaviour {
    public GameObject Levels;
    public Transform NextLockLevel;
    public static PointNextLevel Share;
	// Use this for initialization
    void Awake()
    {
        Share = this;
    }
	void Start () {
        PointNextPointer();	
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void PointNextPointer()
    {
        BridgeMapListener.CheckUnlockedLevel();
        // Children are zero-based, so level number n selects the (n+1)th child. At 50 and above
        // the marker stays where it is.
        if (BridgeMapListener.currentLevelNumber < 50)
        {
            NextLockLevel = Levels.transform.GetChild(BridgeMapListener.currentLevelNumber);
            // The child's world position, shifted by -3 on x and +4 on y, is written as this
            // object's local position.
            this.transform.localPosition = new Vector3(NextLockLevel.transform.position.x - 3, NextLockLevel.transform.position.y + 4, NextLockLevel.transform.position.z);
        }
    }
}
