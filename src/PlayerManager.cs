/*
 * Holds the rosters as statics that Player and TileManager read, refilled from the new scene in
 * Start. While whoseTurn is 1, the next Update plays the whole zombie turn at once, hands the turn
 * back and refreshes the GUI. Villagers walk towards their nearest lantern in moveTownies, and the
 * two reset methods refill unit totals.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PlayerManager : MonoBehaviour {
	public static List<Player> Players = new List<Player>();
	public static List<Townie> Townies = new List<Townie>();
	public static List<GameObject> Zombies = new List<GameObject>();
	public static Player PlayerSelected;
	// 0 is the player's turn, 1 the zombies'.
	public static int whoseTurn;

	void Start () {
		Players = FindObjectsOfType<Player>().ToList();
		Townies = FindObjectsOfType<Townie>().ToList();
		Zombies = GameObject.FindGameObjectsWithTag("Zombie").ToList();
		// Needs at least one lantern in the scene, or this throws.
		PlayerSelected = Players[0];
		whoseTurn = 0;
		GetComponent<GuiManager>().setValues();
	}

	// The zombies' turn: each bites its nearest prey or steps towards it.
	void Update () {
		if (whoseTurn != 1)
		{
			return;
		}
		foreach (GameObject zombie in Zombies)
		{
			// A zombie that bites does not also move; otherwise it steps at most one tile (range
			// 1.1) towards its nearest lantern or villager.
			Component prey = Nearest(zombie.transform.position, Players.Concat<Component>(Townies));
			if (prey != null && TileManager.AreNeighbours(prey.transform.position, zombie.transform.position))
			{
				Bite(prey);
			}
			else if (prey != null)
			{
				zombie.transform.position = TileManager.StepTowards(zombie.transform.position, prey.transform.position, 1.1f);
			}
		}
		whoseTurn = 0;
		GetComponent<GuiManager>().toggleButtons();
		if (PlayerSelected != null)
		{
			GetComponent<GuiManager>().setValues();
		}
	}

	void Bite(Component prey)
	{
		Player lantern = prey as Player;
		// Each bite takes one health. A villager, or a lantern brought to 0, is removed and
		// destroyed, and the selection falls to the first lantern left or to null.
		if (lantern != null && --lantern.health > 0)
		{
			return;
		}
		Players.Remove(lantern);
		Townies.Remove(prey as Townie);
		if (PlayerSelected == lantern)
		{
			PlayerSelected = Players.FirstOrDefault();
		}
		Destroy(prey.gameObject);
	}

	static Component Nearest(Vector3 from, IEnumerable<Component> units)
	{
		return units.OrderBy(u => Vector3.Distance(u.transform.position, from)).FirstOrDefault();
	}

	public void NextPlayer()
	{
		// Wraps around: with two lanterns, index 1 goes to 0. The camera target keeps the camera's
		// own height.
		PlayerSelected = Players[(Players.IndexOf(PlayerSelected) + 1) % Players.Count];
		Transform cam = Camera.main.transform;
		Vector3 pos = PlayerSelected.transform.position;
		cam.GetComponent<MoveCamera>().AutoScrollCam(new Vector3(pos.x, cam.position.y, pos.z));
	}

	public void moveTownies()
	{
		foreach (Townie townie in Townies)
		{
			Vector3 to = TileManager.StepTowards(townie.transform.position, Nearest(townie.transform.position, Players).transform.position, townie.moveUnits);
			townie.moveUnits -= Vector3.Distance(townie.transform.position, to);
			townie.transform.position = to;
		}
	}

	public static void resetPlayerUnits()
	{
		Players.ForEach(player => player.moveUnits = player.maxMoveUnits);
	}
	public static void resetTownieUnits()
	{
		Townies.ForEach(townie => townie.moveUnits = townie.maxMoveUnits);
	}
}
