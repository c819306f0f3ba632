/*
 * Drives the turn-based UI: it shows counts and the selected player's stats, locks the action
 * buttons outside the player's turn, and turns button clicks into calls on PlayerManager. Update
 * polls PlayerManager's lists every frame to show lantern and villager counts and to reveal the
 * Replay button when a side is wiped out. Mouse input elsewhere calls setValues after each move or
 * attack.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GuiManager : MonoBehaviour {
    public Text health;
    public Text moves;
    public Text Playername;

    public Text MessageText;
    public Text lanterns;
    public Text Villagers;

    public Canvas canvas;
    public bool isPlayersTurn;

    public Button Replay;

    public List<Button> buttons = new List<Button>();

	// Use this for initialization
	void Start () {
        // GetComponentsInChildren skips inactive objects by default, so toggleButtons later
        // affects only the buttons active under the canvas at Start.
        buttons.AddRange(canvas.GetComponentsInChildren<Button>());
        isPlayersTurn = true;
        Replay.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        lanterns.text = PlayerManager.Players.Count.ToString();
        Villagers.text = PlayerManager.Townies.Count.ToString();

        // The loss check runs first and writes a message; an empty zombie list only reveals Replay
        // and leaves the current text.
        if (PlayerManager.Players.Count == 0 ||PlayerManager.Townies.Count == 0)
        {
            MessageText.text = "All is lost as the zombies have taken over your village :(";
            Replay.gameObject.SetActive(true);
        }
        if (PlayerManager.Zombies.Count == 0)
        {
            Replay.gameObject.SetActive(true);
        }
	}
    public void toggleButtons()
    {
        // whoseTurn 0 is the player's side, and the isPlayersTurn flag makes each branch run once
        // per change of turn rather than on every call.
        if (PlayerManager.whoseTurn != 0 &&isPlayersTurn)
        {
            isPlayersTurn = false;
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].interactable = false;
            }
        }
        else if (PlayerManager.whoseTurn == 0 && !isPlayersTurn)
        {
            isPlayersTurn = true;
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].interactable = true;
            }
        }
    }
    /// <summary>
    /// The action string comes from the pressed button; any other value does nothing.
    /// </summary>
    public void ActionButtonPressed(string action)
    {

        if (action == "Move")
        {
            PlayerManager.PlayerSelected.GetPossibleMoves();
            PlayerManager.PlayerSelected.isMove = true;
            MessageText.text = "Select a space to move to.";
            // If GetPossibleMoves leaves only one selected tile, this is reported as too few move
            // units, replacing the prompt.
            if (TileManager.SelectedTiles.Count == 1)
            {
                MessageText.text = "You do not have enough move units to do that.";
            }
        }
        else if (action == "Attack")
        {
            
            // Move mode is cleared even when the attack check then fails.
            PlayerManager.PlayerSelected.isMove = false;
            if (canAttack())
            {
                PlayerManager.PlayerSelected.GetPossibleAttacks();
                PlayerManager.PlayerSelected.isAttacking = true;
                MessageText.text = "Select your target.";
            }

        }
        else if (action == "NextPlayer")
        {
            GetComponent<PlayerManager>().NextPlayer();
            setValues();
        }
        else if (action == "EndTurn")
        {
            // whoseTurn is set before toggleButtons so the buttons lock before the townies move
            // and unit counts reset.
            PlayerManager.whoseTurn = 1;
            toggleButtons();
            GetComponent<PlayerManager>().moveTownies();
            PlayerManager.resetPlayerUnits();
            PlayerManager.resetTownieUnits();
            setValues();
        }
    }
    //this method checks wether or not you have enough action Points to attack with
    public bool canAttack()
    {
        // For example, 3 move units against a cost of 2 allows the attack; on failure the message
        // is set as a side effect.
        if (PlayerManager.PlayerSelected.moveUnits >= Player.attackCost)
        {
            return true;
        }
        else
        {
            MessageText.text = "You need " + Player.attackCost.ToString() + " action points to attack with your lantern.";
            return false;
        }
    }
   
    public static void SwitchPlayer()
    {
    }
    public void setValues()
    {
        health.text = PlayerManager.PlayerSelected.health.ToString();
        Playername.text = PlayerManager.PlayerSelected.playerName;
        // Move units are floored for display, so 2.7 shows as 2.
        moves.text = Mathf.FloorToInt(PlayerManager.PlayerSelected.moveUnits).ToString();
    }
    public void ReplayGame()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
