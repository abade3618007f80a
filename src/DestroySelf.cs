using UnityEngine;

public class DestroySelf : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Removes its object on the first frame, so the object lives only until Start.
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
