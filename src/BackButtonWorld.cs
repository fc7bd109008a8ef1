/*
 * Menu controls that return the player one menu level and, once GameManager.manager.newGame is
 * above zero, reveal a button that loads the tutorial level through the scene's LoadingScript.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButtonWorld : MonoBehaviour {

    public GameObject tutorialButton;
    int scene;

	// Use this for initialization
	void Start () {
        scene = SceneManager.GetActiveScene().buildIndex;
        tutorialButton.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.manager.newGame > 0)
        {
            tutorialButton.SetActive(true);
        }
	}

    public void BackButton()
    {
        // Build indices 0 to 2 go back to the main menu, and any later index goes back to world
        // selection.
        if (scene <= 2)
        {
            FindObjectOfType<LoadingScript>().SceneSelect("MainMenu");
        }
        else if(scene > 2)
        {
            FindObjectOfType<LoadingScript>().SceneSelect("WorldsSelect");
        }
    }

    public void TutorialWorld()
    {
        FindObjectOfType<LoadingScript>().SceneSelect("TutorialLevel");
    }
}
