/*
 * Free-flying camera. Start locks the cursor. Each frame while the mouse is inside the window, the
 * mouse axes add to stored yaw and pitch and the rotation is rebuilt from them. The Vertical and
 * Horizontal axes move along the camera's own forward and right, Q and E move down and up, and
 * height is kept at 1 or above.
 */
using UnityEngine;

namespace BeautifyEffect
{
	public class FreeCameraMove : MonoBehaviour
	{
		private float rotationX;
		private float rotationY;
		public float cameraSensitivity = 150f;
		public float climbSpeed = 20f;
		public float normalMoveSpeed = 20f;
		public float slowMoveFactor = 0.25f;
		public float fastMoveFactor = 3f;
		
		private void Start()
		{
			Cursor.lockState = CursorLockMode.Locked;
		}

		private void Update()
		{
			// When the mouse is outside the screen rectangle, the whole update is skipped,
			// including movement.
			if (Input.mousePosition.x>=0 && Input.mousePosition.x<=Screen.width && Input.mousePosition.y>=0 && Input.mousePosition.y<=Screen.height)
			{
				// Scaling by deltaTime keeps the turn rate independent of frame rate. For example,
				// an axis value of 1 at sensitivity 150 with a deltaTime of 0.02 turns 3 degrees.
				rotationX += Input.GetAxis("Mouse X") * cameraSensitivity * Time.deltaTime;
				rotationY += Input.GetAxis("Mouse Y") * cameraSensitivity * Time.deltaTime;
				// The clamp keeps the pitch between straight down and straight up, so the view
				// cannot flip over.
				rotationY = Mathf.Clamp(rotationY, -90f, 90f);
				// The rotation is rebuilt each frame from the two totals: yaw about world up, then
				// pitch about the local axis. This avoids building up roll.
				transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
				transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);

				// Shift is tested before Ctrl, so holding both gives fast speed: 20 * 3 = 60 units
				// per second.
				if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
				{
					transform.position += transform.forward * (normalMoveSpeed * fastMoveFactor) * Input.GetAxis("Vertical") * Time.deltaTime;
					transform.position += transform.right * (normalMoveSpeed * fastMoveFactor) * Input.GetAxis("Horizontal") * Time.deltaTime;
				}
				else if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
				{
					// Slow speed is 20 * 0.25 = 5 units per second.
					transform.position += transform.forward * (normalMoveSpeed * slowMoveFactor) * Input.GetAxis("Vertical") * Time.deltaTime;
					transform.position += transform.right * (normalMoveSpeed * slowMoveFactor) * Input.GetAxis("Horizontal") * Time.deltaTime;
				}
				else
				{
					transform.position += transform.forward * normalMoveSpeed * Input.GetAxis("Vertical") * Time.deltaTime;
					transform.position += transform.right * normalMoveSpeed * Input.GetAxis("Horizontal") * Time.deltaTime;
				}

				if (Input.GetKey(KeyCode.Q)) {transform.position -= transform.up * climbSpeed * Time.deltaTime;}
				if (Input.GetKey(KeyCode.E)) {transform.position += transform.up * climbSpeed * Time.deltaTime;}
				// Runs after all moves. For example, y = 0.4 gets 0.6 added and lands at exactly
				// 1.
				if (transform.position.y < 1f) {transform.position += Vector3.up * (1f - transform.position.y);}
			}
		}
	}
}
