/*
 * Keeps one lantern's health and move units; moves and attacks spend those units, and the Get
 * methods light, through TileManager, the tiles it may move to or attack.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
	public static int attackCost = 2;

	public string playerName;
	public int health = 3;
	public float moveUnits = 3;
	public float maxMoveUnits = 3;
	public bool isMove;
	public bool isAttacking;

	public void GetPossibleMoves()
	{
		TileManager.SelectTiles(TileManager.TileAt(transform.position));
	}
	public void MovePlayer(Vector3 destination)
	{
		// There is no range check here: going from (1, 0, 0) to (3, 0, 0) costs 2, leaving 1 of 3.
		moveUnits -= Vector3.Distance(transform.position, destination);
		transform.position = destination;
	}
	public void GetPossibleAttacks()
	{
		TileManager.ClearTiles();
		foreach (GameObject zombie in PlayerManager.Zombies)
		{
			if (TileManager.AreNeighbours(zombie.transform.position, transform.position))
			{
				TileManager.LightTile(TileManager.TileAt(zombie.transform.position));
			}
		}
	}
	public IEnumerator attack(Vector3 target)
	{
		moveUnits -= attackCost;
		// Units drop as soon as the routine starts, and the zombie is removed one frame later.
		yield return null;
		GameObject zombie = PlayerManager.Zombies.Find(z => z.transform.position == target);
		PlayerManager.Zombies.Remove(zombie);
		Destroy(zombie);
		GetPossibleAttacks();
	}
}
