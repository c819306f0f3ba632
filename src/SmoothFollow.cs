/*
 * Keeps this camera trailing the Player-tagged object, easing x and y toward it while fixing z at
 * a constant offset.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    private GameObject cameraTarget;
    public float smoothTime = 0.1f;
    private Vector2 velocity;
    private Transform thisTransform;
    public float offset = -15f;
	void Start () {
	    cameraTarget = GameObject.FindGameObjectWithTag("Player");
        thisTransform = transform;
	}
	
	void Update () {
        // With offset -15, the y target is 17 above the target and z is 15 behind; y eases half as
        // fast as x, and z snaps.
        thisTransform.position = new Vector3(Mathf.SmoothDamp(thisTransform.position.x, cameraTarget.transform.position.x, ref velocity.x, smoothTime),
            Mathf.SmoothDamp(thisTransform.position.y, cameraTarget.transform.position.y - offset + 2f, ref velocity.y, smoothTime * 2f),
            cameraTarget.transform.position.z + offset);
    }
}
