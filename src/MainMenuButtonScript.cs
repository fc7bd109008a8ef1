/*
 * Runs the main menu. Button handlers show and hide overlay panels, pause time while a confirm or
 * settings panel is open, and pass scene changes to a LoadingScript found in the scene. Progress
 * is read from and written to the shared GameManager.manager object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuButtonScript : MonoBehaviour
{
    public GameObject ControlPanel;
    public GameObject resetPanel;
    public GameObject quitPanel;
    public GameObject settingPannel;
    public GameObject zoomPanel;
    public GameObject continueButton;

    // Start is called before the first frame update
    void Start()
    {
        // All overlay panels start hidden; continueButton is not touched here.
        ControlPanel.SetActive(false);
        resetPanel.SetActive(false);
        quitPanel.SetActive(false);
        settingPannel.SetActive(false);
        zoomPanel.SetActive(false);

        // Sets game time back to normal in case the previous scene left it paused at zero.
        Time.timeScale = 1;

    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so the quit panel stays open and time
        // stays at zero for as long as Escape is down.
        if (Input.GetKey(KeyCode.Escape))
        {
            quitPanel.SetActive(true);
            Time.timeScale = 0;
        }

         
    }

    public void QuitButton()
    {
        Application.Quit(); 
    }

    public void TutorialButton()
    {
        FindObjectOfType<LoadingScript>().SceneSelect("TutorialLevel");
    }

    public void ContinueButton()
    {
        GameManager.manager.currentWorld = GameManager.manager.lastWorld;
        GameManager.manager.currentLevel = GameManager.manager.lastLevel;
        // Stored indices are zero-based and scene names are one-based, so lastWorld 0 and
        // lastLevel 2 load Level1.3.
        FindObjectOfType<LoadingScript>().SceneSelect("Level" + (GameManager.manager.lastWorld + 1) + "." + (GameManager.manager.lastLevel + 1));
    }

    public void NewGameButton()
    {   
        // A newGame of 0 goes straight to the tutorial. Any positive value asks for confirmation
        // first, since a reset wipes progress. Negative values do nothing.
        if(GameManager.manager.newGame == 0)
        {
            FindObjectOfType<LoadingScript>().SceneSelect("TutorialLevel");
        }

        if(GameManager.manager.newGame > 0)
        {
            resetPanel.SetActive(true);
            Time.timeScale = 0;
        }
    }

    public void Cancel()
    {
        resetPanel.SetActive(false);
        quitPanel.SetActive(false);
        Time.timeScale = 1;
    }

    public void NewGameReset()
    {
        Time.timeScale = 1;
        // Set default
        GameManager.manager.lastWorld = 0;
        GameManager.manager.lastLevel = 0;
        GameManager.manager.currentWorld = 0;
        GameManager.manager.currentLevel = 0;
        GameManager.manager.newGame = 0;
        GameManager.manager.currentHeart = 5;
        // New arrays are zero-filled, so every coin count and completion flag returns to its
        // default: six worlds here and fifteen levels for each Coins entry.
        GameManager.manager.totalWorldsCoin = new int[6];
        GameManager.manager.compleatedWorld = new bool[6];

        foreach (GameManager.Coins i in GameManager.manager.totalLevelCoins)
        {
            i.levelCoins = new int[15];
            i.comlpeted = new bool[15];
        } 

        // Reloading the current scene makes the menu rebuild from the reset state.
        FindObjectOfType<LoadingScript>().SceneSelect(SceneManager.GetActiveScene().name);
    }

    public void LevelSelectButton()
    {
        FindObjectOfType<LoadingScript>().SceneSelect("WorldsSelect");
    }

    public void SettingButton()
    {
        settingPannel.SetActive(true);
        Time.timeScale = 0;
    }

    public void ControllerButton()
    {
        ControlPanel.SetActive(true);
    }

    public void ZoomButton()
    {
        zoomPanel.SetActive(true);
        settingPannel.SetActive(false);
    }

    public void YesButton()
    {
        ControlPanel.SetActive(false);
    }

    public void YesButtonZoom()
    {
        zoomPanel.SetActive(false);
        settingPannel.SetActive(true);
    }

    public void YesButtonSetting()
    {
        settingPannel.SetActive(false);
        Time.timeScale = 1;
    }
}
