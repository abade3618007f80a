using UnityEngine;

/// <summary>
/// On the main camera; while enabled it keeps the camera looking at the target (the warm-up
/// close-ups).
/// </summary>
public class CutSceneCamera : MonoBehaviour {

	public Transform target;

	void LateUpdate () {
		if (target != null) {
			transform.LookAt (target);
		}
	}
}
