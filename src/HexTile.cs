/*
 * Marks a hex tile selected or not by swapping between mats[0] and mats[1] and setting both
 * selection flags together.
 */
using UnityEngine;

public class HexTile : MonoBehaviour {

    public Material[] mats;

    public bool isSelected;

    public bool isSelectable;

    public void SelectTile()
    {
        GetComponent<MeshRenderer>().material = mats[1];
        isSelected = true;
        isSelectable = true;
    }
    public void UnselectTile()
    {
        GetComponent<MeshRenderer>().material = mats[0];
        isSelected = false;
        isSelectable = false;
    }
}
