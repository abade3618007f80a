/*
 * Moves a camera-style transform to trail a target. Each frame it eases its yaw and height toward
 * the target's, places itself distance units behind the target along the eased yaw, and turns to
 * face the target.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    
    public Transform target;
    public bool shouldTrack = false;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
 
    /// <summary>
    /// LateUpdate runs after every Update, so this follows the target's position for the current
    /// frame.
    /// </summary>
    void LateUpdate()
    {
      
            var wantedRotationAngle = target.eulerAngles.y;
            var wantedHeight = target.position.y + height;
            var currentRotationAngle = transform.eulerAngles.y;
            var currentHeight = transform.position.y;
     
            // Damping times deltaTime is the fraction of the remaining gap covered per frame. At
            // 60 fps with rotationDamping 3, that is about 5%. LerpAngle takes the short way
            // across the 0/360 wrap.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
     
            var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
     
            transform.position = target.position;
            // Stepping back along the rotated forward axis puts the camera behind the target.
            transform.position -= currentRotation * Vector3.forward * distance;
            // Only the height is smoothed, while x and z follow the target at once.
            transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
     
            transform.LookAt(target, Vector3.up);

        
       
    }
    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
    }
}
