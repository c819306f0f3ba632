using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TileManager : MonoBehaviour {
	public static List<HexTile> SelectedTiles = new List<HexTile>();

	// Lights centre and the free tiles the selected lantern can reach from it.
	public static void SelectTiles(HexTile centre)
	{
		ClearTiles();
		LightTile(centre);
		foreach (HexTile tile in FreeTiles(centre.transform.position, PlayerManager.PlayerSelected.moveUnits))
		{
			LightTile(tile);
		}
	}
	public static void ClearTiles()
	{
		SelectedTiles.ForEach(tile => tile.UnselectTile());
		SelectedTiles.Clear();
	}
	public static void LightTile(HexTile tile)
	{
		tile.SelectTile();
		SelectedTiles.Add(tile);
	}
	public static HexTile TileAt(Vector3 pos)
	{
		return FindObjectsOfType<HexTile>().First(tile => tile.transform.position == pos);
	}
	// Neighbours lie 1 apart; the margin takes up rounding.
	public static bool AreNeighbours(Vector3 a, Vector3 b)
	{
		return Vector3.Distance(a, b) < 1.1f;
	}
	static IEnumerable<HexTile> FreeTiles(Vector3 pos, float range)
	{
		IEnumerable<Component> units = PlayerManager.Players.Concat<Component>(PlayerManager.Townies);
		return FindObjectsOfType<HexTile>().Where(tile => Vector3.Distance(tile.transform.position, pos) <= range
			&& !units.Any(u => u.transform.position == tile.transform.position)
			&& !PlayerManager.Zombies.Exists(z => z.transform.position == tile.transform.position));
	}
	// The free tile in range nearest goal if clearly nearer than from, else from.
	public static Vector3 StepTowards(Vector3 from, Vector3 goal, float range)
	{
		Vector3 best = from;
		foreach (HexTile tile in FreeTiles(from, range))
		{
			if (Vector3.Distance(tile.transform.position, goal) < Vector3.Distance(best, goal) - 0.01f)
			{
				best = tile.transform.position;
			}
		}
		return best;
	}
}
