/*
 * On each left click, casts a ray from the main camera into the scene and, if it hits a tile, acts
 * for the selected player. A tile marked selectable leads to a move when the player is in move
 * mode, otherwise to an attack coroutine when attacking; either way the GUI values refresh
 * afterwards.
 */
using UnityEngine;

public class MouseManager : MonoBehaviour {

    
    
    private GameObject objHit;
   
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            CastRay();
        }
    }

    private void CastRay()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // The mask 1<<9 limits hits to layer 9, within 100 units.
        if (Physics.Raycast(ray, out hit, 100, 1<<9))
        {

            GameObject objHit = hit.collider.gameObject;
            if (objHit.tag == "tile")
            {
                tileHit(objHit);
            }
        }
    }

    private void tileHit(GameObject objHit)
    {
        HexTile tile = objHit.GetComponent<HexTile>();
        if (PlayerManager.PlayerSelected != null)
        {
            // Move mode is checked first, so it wins if both flags are set.
            if (PlayerManager.PlayerSelected.isMove && tile.isSelectable)
            {
                PlayerManager.PlayerSelected.MovePlayer(tile.transform.position);
                TileManager.SelectTiles(objHit.GetComponent<HexTile>());
                
                GetComponent<GuiManager>().setValues();
            }
            else if (PlayerManager.PlayerSelected.isAttacking && tile.isSelectable)
            {
                // For example, 1 move unit against a cost of 2 gives -1, so the message shows and
                // no attack starts.
                if (PlayerManager.PlayerSelected.moveUnits - Player.attackCost >= 0)
                {
                    StartCoroutine(PlayerManager.PlayerSelected.attack(tile.transform.position));
                }
                else
                {
                    GetComponent<GuiManager>().MessageText.text = "You do not have enough Move Units to attack with.";
                }
                GetComponent<GuiManager>().setValues();
            }
        }
       
    }

    
}
