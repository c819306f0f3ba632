/*
 * Moves the camera by keyboard axes within fixed horizontal and vertical bounds, unless
 * AutoScrollCam has started a glide to a destination, which takes over input until it ends. The
 * glide keeps its start position and target and interpolates between them each frame.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{

    // The speed the camera moves

    public float speedMod = 0.5f;
    public float speed = 3.0f;
    public float clampMaxVert;
    public float clampMinVert;
    public float clampMaxHort;
    public float clampMinHort;
    float startTime;
    float journeyLength;
    Vector3 moveCamTo;

    bool moveCam;
    Vector3 startMarker;
    // Update is called once per frame
    void Update()
    {
        if (moveCam)
        {
            // With speed 3, journeyLength reaches 3 and frac reaches 1 after about one second,
            // whatever the distance.
            journeyLength += Time.deltaTime *speed;
            float frac = journeyLength / 3;
            // Lerp clamps frac to 1, so the final frame lands exactly on the destination.
            transform.position = Vector3.Lerp(startMarker,moveCamTo,frac);
            if (frac >=1)
            {
                moveCam = false;
            }
        }
        else
        {
            // Each axis is clamped separately, so the camera can slide along an edge.
            float x =Mathf.Clamp(transform.position.x + Input.GetAxis("Horizontal")*speedMod, clampMinHort, clampMaxHort);
            float z = Mathf.Clamp(transform.position.z + Input.GetAxis("Vertical") * speedMod, clampMinVert, clampMaxVert);
            Vector3 newPos = new Vector3(x,transform.position.y, z);
            transform.position = newPos;
        }
        

    }

     
    public void AutoScrollCam(Vector3 destination)
    {
        moveCam = true;
        startTime = Time.time;
        startMarker = transform.position;
        moveCamTo = destination;
        journeyLength = 0;
    }
}
