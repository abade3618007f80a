/*
 * On Awake, loads the opponent prefab chosen by ControllerScript.team2, parents it under this
 * object with a fixed scale and position, then asks this object to play its idle animation.
 */
using UnityEngine;

public class EnemyInstantiationScript : MonoBehaviour {
	
	// Use this for initialization
	void Awake()
    {
		GameObject instance = Instantiate(Resources.Load ("Prefabs/Opponents/Opponent_"+ControllerScript.team2)) as GameObject;
		instance.name = "mixamorig:Hips";
		instance.transform.parent = gameObject.transform;
        instance.transform.localScale = new Vector3(0.8372937f,0.8372937f,0.8372937f);
		instance.transform.localPosition = new Vector3(0,1.142179f,0);
        instance.transform.eulerAngles = new Vector3(0, 0.0001f, 0);
        gameObject.SendMessage("playIdleAnimation");
	}
}
