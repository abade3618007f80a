/*
 * Destroys its game object LifeTime seconds after Start, one second unless set otherwise.
 */
using UnityEngine;

public class TimeToLive : MonoBehaviour {
	public float LifeTime = 1.0f;

	// Use this for initialization
	void Start () {
	    Invoke("DestroyGO",LifeTime);
	}

	void DestroyGO () {
	    Destroy(gameObject);
	}
}
