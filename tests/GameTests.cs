/*
 * Runs whole games through Program.Play from a fresh Setup for each test and checks the printed
 * report or shared static state, such as TileManager.SelectedTiles and the button flags.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, as the engine's state is static.
public class GameTests
{
	public GameTests() => Program.Setup();

	/// <summary>
	/// ToArray makes every line run, because Last over a Select on an array could compute only the
	/// final line.
	/// </summary>
	static string Play(params string[] lines) => lines.Select(Program.Play).ToArray().Last();

	[Fact]
	public void StartOpensTheHeldMainScene()
	{
		Assert.StartsWith("scene MainMenu", Play("wait 5"));
		Assert.StartsWith("scene Main\n", Play("press Start"));
	}

	[Fact]
	public void InstructionsShowsThePanel()
	{
		Assert.DoesNotContain("InstructionsPanel", Play("wait 1"));
		Assert.Contains("InstructionsPanel", Play("press Instructions"));
	}

	[Fact]
	public void MenuCameraScrollsAtTheSliderSpeedAndJumpsBack()
	{
		Assert.Contains("MenuCamera (10.01, 0,", Play("slide 600"));
		Assert.Contains("MenuCamera (0, 0,", Play("wait 11"));
	}

	[Fact]
	public void KeysPanTheCameraWithinItsClamps()
	{
		// Axes persist between lines, so Horizontal stays at 1 while Vertical -1 drives the camera
		// to its clamps at x 5.5 and z 0.
		Assert.Contains("MainCamera (3, 10, 2)", Play("press Start", "key Horizontal 1"));
		Assert.Contains("MainCamera (5.5, 10, 0)", Play("key Vertical -1", "wait 20"));
	}

	[Fact]
	public void FollowCameraEasesAfterTheFirstLantern()
	{
		Assert.Contains("FollowCamera (1, 17, -15)", Play("press Start", "wait 120"));
	}

	[Fact]
	public void MoveSpendsTheDistanceAndLightsWhatTheRestReaches()
	{
		Play("press Start", "press Move");
		// Lantern 1 at (1, 0, 0) with 3 units lights its own tile plus 12 free tiles within 3,
		// since the villagers and Lantern 2 hold other tiles in range.
		Assert.Equal(13, TileManager.SelectedTiles.Count);
		Assert.Contains("Lantern 1 (3, 0, 0)", Play("click 3 0"));
		Assert.Contains("moves 1\n", Play("wait 1"));
		// With one unit left, the lit tiles are the centre (3, 0, 0) plus (2, 0, 0), (2.5, 0,
		// 0.87) and (3.5, 0, 0.87), because (4, 0, 0) holds Lantern 2.
		Assert.Equal(4, TileManager.SelectedTiles.Count);
		Assert.Contains("enough move units", Play("click 3.5 0.866", "press Move"));
		Assert.Single(TileManager.SelectedTiles);
	}

	[Fact]
	public void AttackBurnsNeighbouringZombiesWhileUnitsLast()
	{
		Play("press Start", "press Move", "click 0.5 2.598");
		// Moving to (0.5, 0, 2.598) cost about 2.65, leaving less than attackCost 2.
		Assert.Contains("You need 2 action points", Play("press Attack"));
		Assert.Contains("lit: (1, 0, 3.46)\n", Play("press EndTurn", "press Attack"));
		string s = Play("click 1 3.464", "click 1 3.464");
		Assert.Contains("enough Move Units", s);
		Assert.DoesNotContain("Zombie 1", s);
		Assert.DoesNotContain("Replay", s);
		s = Play("press NextPlayer", "press Move", "click 3.5 2.598", "press EndTurn", "press Attack", "click 3 3.464", "wait 2");
		Assert.Contains("health 2\n", s);
		Assert.Contains("Replay", s);
	}

	[Fact]
	public void NextPlayerShowsTheNextLanternAndScrollsToIt()
	{
		string s = Play("press Start", "press Move", "click 1 1.732", "press NextPlayer");
		Assert.Contains("health 3\n  moves 3\n  Playername Lantern 2\n", s);
		Assert.Contains("MainCamera (4, 10, 0)", Play("wait 70"));
		Assert.Contains("moves 1\n", Play("press NextPlayer"));
	}

	[Fact]
	public void EndTurnHoldsTheButtonsWhileVillagersAndZombiesMove()
	{
		Play("press Start", "press Move", "click 3 0");
		// This is invoked outside Play, so no frame runs before the buttons are checked.
		Program.Find("EndTurn").GetComponent<Button>().onClick.Invoke();
		Assert.All(Object.FindObjectsOfType<Button>(), b => Assert.False(b.interactable));
		string s = Play("wait 1");
		Assert.All(Object.FindObjectsOfType<Button>(), b => Assert.True(b.interactable));
		Assert.Contains("Zombie 1 (2, 0, 3.46)", s);
		// Villager 1 moves from (1.5, 0, 2.6) a full 2 units towards Lantern 1 at (3, 0, 0),
		// ending 1 away from it.
		Assert.Contains("Villager 1 (2.5, 0, 0.87)", s);
		Assert.Contains("moves 3\n", s);
	}

	[Fact]
	public void ZombiesTakeTheVillageThenBiteALanternUntilItIsLost()
	{
		Assert.DoesNotContain("Replay", Play("press Start"));
		string s = Play(Enumerable.Repeat("press EndTurn", 6).ToArray());
		Assert.Contains("health 2\n", s);
		Assert.Contains("All is lost as the zombies have taken over your village :(\n  lanterns 2\n  Villagers 0\n  Move", s);
		Assert.Contains("Replay", s);
		Assert.Contains("Playername Lantern 2\n  MessageText All is lost", Play("press EndTurn", "press EndTurn"));
		Assert.StartsWith("scene MainMenu", Play("press Replay"));
	}

	[Fact]
	public void VillagersShowOnlyInALanternsLight()
	{
		// Lantern 1 at (1, 0, 0) is 2.65 from Villager 1, beyond the light's reach of 2; at (1.5,
		// 0, 0.866) it is 1.73 away.
		Assert.Contains("Villager 1 (1.5, 0, 2.6) hidden", Play("press Start"));
		Assert.Contains("Villager 1 (1.5, 0, 2.6)\n", Play("press Move", "click 1.5 0.866", "wait 1"));
		Assert.Contains("Villager 1 (1.5, 0, 2.6) hidden", Play("click 1 0", "wait 1"));
	}
}
