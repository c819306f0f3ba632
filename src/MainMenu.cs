/*
 * Starts loading the Main scene in the background as soon as the menu opens, holding activation
 * until startGame is called; it also reveals an instructions panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour
{
    AsyncOperation ao;
    public RectTransform instructions;
    bool showInstructions;
    public float speed;
	// Use this for initialization
	void Start () {
        ao = SceneManager.LoadSceneAsync("Main");
        ao.allowSceneActivation = false;
    }
	
	public void startGame()
    {
        ao.allowSceneActivation = true;
        
    }

    public void showInstructionsMethod()
    {
        instructions.gameObject.SetActive(true);
    }

}
