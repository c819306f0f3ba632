/*
 * Shows the villager only while spottedByCount is above zero.
 */
using UnityEngine;

public class Townie : MonoBehaviour {
	public int spottedByCount;
	public float moveUnits = 2;
	public float maxMoveUnits = 2;

	void Update () {
		GetComponent<MeshRenderer>().enabled = spottedByCount > 0;
	}
}
