/*
 * Handles the tutorial scene's UI: pause and resume, and a settings panel whose control and zoom
 * subpanels swap visibility with it. It also makes scene changes through LoadingScript, and its Ok
 * button closes the messages opened by TutorialScript and the trigger scripts. Update turns
 * GameManager.manager.controlHud into which of four control layouts is visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialButtonScript : MonoBehaviour
{
    public GameObject pauseButton;
    public GameObject settingPanel;
    public GameObject zoomPanel;
    public GameObject controlOption;
    public GameObject control01;
    public GameObject control02;
    public GameObject control03;
    public GameObject control04;
    TutorialScript tutorial;

    // Start is called before the first frame update
    void Start()
    {

        // The pause menu and settings panels start hidden. Ok depends on the TutorialScript found
        // at the end of this method.
        pauseButton.SetActive(false);
        controlOption.SetActive(false);
        settingPanel.SetActive(false);
        zoomPanel.SetActive(false);
         tutorial = FindObjectOfType<TutorialScript>();

    }

    // Update is called once per frame
    void Update()
    {
        // Exactly one layout is shown when controlHud is 1 to 4; any other value leaves the
        // layouts as they were.
        if(GameManager.manager.controlHud == 1)
        {
            control01.SetActive(true);
            control02.SetActive(false);
            control03.SetActive(false);
            control04.SetActive(false);
        }

        if (GameManager.manager.controlHud == 2)
        {
            control01.SetActive(false);
            control02.SetActive(true);
            control03.SetActive(false);
            control04.SetActive(false);
        }

        if (GameManager.manager.controlHud == 3)
        {
            control01.SetActive(false);
            control02.SetActive(false);
            control03.SetActive(true);
            control04.SetActive(false);
        }

        if (GameManager.manager.controlHud == 4)
        {
            control01.SetActive(false);
            control02.SetActive(false);
            control03.SetActive(false);
            control04.SetActive(true);
        }


    }

    public void Pause()
    {
        pauseButton.SetActive(true);
        Time.timeScale = 0;

    }

    public void Resume()
    {
        pauseButton.SetActive(false);
        Time.timeScale = 1;
    }

    public void MainMenu()
    {
        FindObjectOfType<LoadingScript>().SceneSelect("MainMenu");
        // Time is set back to 1 so the next scene does not start frozen by the pause menu.
        Time.timeScale = 1;
    }

    public void Restart()
    {
        FindObjectOfType<LoadingScript>().SceneSelect(SceneManager.GetActiveScene().name);
        Time.timeScale = 1;
    }

    public void Option()
    {
        settingPanel.SetActive(true);
        pauseButton.SetActive(false);
    }

    public void YesButtonSetting()
    {
        settingPanel.SetActive(false);
        pauseButton.SetActive(true);
    }

    public void YesButtonControl()
    {
        controlOption.SetActive(false);
        settingPanel.SetActive(true);
    }

    public void YesButtonZoom()
    {
        zoomPanel.SetActive(false);
        settingPanel.SetActive(true);
    }

    public void ControlSetting()
    {
        controlOption.SetActive(true);
        settingPanel.SetActive(false);
    }

     public void zoomSettings()
     {
        zoomPanel.SetActive(true);
        settingPanel.SetActive(false);
     }

    public void NextStage()
    {
        // The first finish (newGame 0 or below) marks the tutorial as done by setting newGame to
        // 1, then goes to Level1.1. Finishing it again after that returns to the main menu.
        if (GameManager.manager.newGame <= 0)
        {
            Time.timeScale = 1;
            GameManager.manager.newGame = 1;
            FindObjectOfType<LoadingScript>().SceneSelect("Level1.1");
        }

        else
        {
            Time.timeScale = 1;
            FindObjectOfType<LoadingScript>().SceneSelect("MainMenu");
        }
           
    }

    public void Ok()
    {
        // Count and tutorialArrow are left untouched, so they stay on screen between messages.
        tutorial.tutorialPanel.SetActive(false);
        tutorial.tutorial0.SetActive(false);
        tutorial.tutorial1.SetActive(false);
        tutorial.tutorial2.SetActive(false);
        tutorial.tutorial3.SetActive(false);
        tutorial.okButton.SetActive(false);

        // Resumes the game time that each tutorial message stopped.
        Time.timeScale = 1;
    }
}
