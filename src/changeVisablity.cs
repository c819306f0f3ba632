/*
 * Counts how many of these trigger volumes overlap each Townie by adding one on enter and
 * subtracting one on exit, so a positive spottedByCount means at least one overlap. Colliders
 * without a Townie component are ignored.
 */
using UnityEngine;

public class changeVisablity : MonoBehaviour
{
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Townie")
        {
        }
    }
    public void OnTriggerEnter(Collider other)
    {
        GameObject gObj = other.gameObject;
        if (gObj.GetComponent<Townie>() != null)
        {
            gObj.GetComponent<Townie>().spottedByCount++;
        }
    }
    public void OnTriggerExit(Collider other)
    {
        GameObject gObj = other.gameObject;
        if (gObj.GetComponent<Townie>() != null)
        {
            gObj.GetComponent<Townie>().spottedByCount--;
        }
    }
}
