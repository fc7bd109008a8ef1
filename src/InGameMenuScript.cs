/*
 * In-level menu and level-clear handling. Start hides the pause, settings, control and zoom panels
 * and shows the on-screen controller. Update keeps one of four controller objects active based on
 * GameManager.manager.controlHud. Button handlers move between panels, pause by setting timeScale
 * to 0, and set it back to 1 before any scene load. NextStage and MainMenuClear save the level's
 * best coin count, store the heart count and call the GameManager totals, then either finish the
 * world or advance currentLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameMenuScript : MonoBehaviour {

    public GameObject pauseButton;
    public GameObject contolerPanel;
    public GameObject settingPanel;
    public GameObject zoomPanel;
    public GameObject controlOption;
    public GameObject control01;
    public GameObject control02;
    public GameObject control03;
    public GameObject control04;

    LevelManager levelManager;
    // Use this for initialization
    void Start () {

        pauseButton.SetActive(false);
        controlOption.SetActive(false);
        settingPanel.SetActive(false);
        zoomPanel.SetActive(false);
        contolerPanel.SetActive(true);

        levelManager = FindObjectOfType<LevelManager>();
    }

    private void Update()
    {
        // A value outside 1 to 4 changes nothing, so the controllers keep their previous state.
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

    /// <summary>
    /// pauseButton works as the pause menu: it is shown while time is frozen and hidden again by
    /// Resume or when settings open.
    /// </summary>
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
        Time.timeScale = 1;
        FindObjectOfType<LoadingScript>().SceneSelect("MainMenu");
    }
    public void Restart()
    {
        Time.timeScale = 1;
        FindObjectOfType<LoadingScript>().SceneSelect(SceneManager.GetActiveScene().name);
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
    /// <summary>
    /// The confirm buttons return from a sub-panel to the settings panel. The zoom one also
    /// restores the on-screen controller that zoomSettings hid.
    /// </summary>
    public void YesButtonControl()
    {
        controlOption.SetActive(false);
        settingPanel.SetActive(true);
    }
    public void YesButtonZoom()
    {
        zoomPanel.SetActive(false);
        settingPanel.SetActive(true);
        contolerPanel.SetActive(true);
    }
    public void ControlSetting()
    {
        controlOption.SetActive(true);
        settingPanel.SetActive(false);
    }
    public void zoomSettings()
    {
        zoomPanel.SetActive(true);
        contolerPanel.SetActive(false);
        settingPanel.SetActive(false);
    }

    /// <summary>
    /// timeScale is reset here because ExitScript sets it to 0 when the level is cleared.
    /// </summary>
    public void NextStage()
    {
        Time.timeScale = 1;
        // Only a better result overwrites the stored coins for this level, so replaying a level
        // keeps its best score.
        if (GameManager.manager.totalLevelCoins[GameManager.manager.currentWorld].levelCoins[GameManager.manager.currentLevel] < levelManager.coinCollected)
        {
            GameManager.manager.totalLevelCoins[GameManager.manager.currentWorld].levelCoins[GameManager.manager.currentLevel] = levelManager.coinCollected;
        }
        GameManager.manager.totalWorldsCoin[GameManager.manager.currentWorld] = 0;
        GameManager.manager.currentHeart = levelManager.heart;
        GameManager.manager.Completed();
        GameManager.manager.TotalCoinWorld();

        // Level index 14, the fifteenth level, is treated as the world's last. The world is
        // flagged complete, the level goes back to 0 and currentWorld moves on.
        if (GameManager.manager.currentLevel >= 14)
        {
            FindObjectOfType<LoadingScript>().SceneSelect("WorldsSelect");
            GameManager.manager.compleatedWorld[GameManager.manager.currentWorld] = true;
            GameManager.manager.lastLevel = 0;
            GameManager.manager.currentLevel = 0;
            GameManager.manager.currentWorld++;
        }
        else if(GameManager.manager.currentLevel < 14)
        {
            // Scene names are 1-based. Example: world index 0 and level index 3 load "Level1.5",
            // the level after the current one, and currentLevel becomes 4.
            FindObjectOfType<LoadingScript>().SceneSelect("Level" + (GameManager.manager.currentWorld + 1) + "." + (GameManager.manager.currentLevel + 2));
            GameManager.manager.currentLevel++;
        }
    }
    /// <summary>
    /// Runs the same save and progress steps as NextStage, but both branches load the main menu.
    /// currentLevel still advances the same way.
    /// </summary>
    public void MainMenuClear()
    {
        Time.timeScale = 1;
        if (GameManager.manager.totalLevelCoins[GameManager.manager.currentWorld].levelCoins[GameManager.manager.currentLevel] < levelManager.coinCollected)
        {
            GameManager.manager.totalLevelCoins[GameManager.manager.currentWorld].levelCoins[GameManager.manager.currentLevel] = levelManager.coinCollected;
        }
        GameManager.manager.totalWorldsCoin[GameManager.manager.currentWorld] = 0;
        GameManager.manager.currentHeart = levelManager.heart;
        GameManager.manager.Completed();
        GameManager.manager.TotalCoinWorld();
        if (GameManager.manager.currentLevel >= 14)
        {
            FindObjectOfType<LoadingScript>().SceneSelect("MainMenu");
            GameManager.manager.compleatedWorld[GameManager.manager.currentWorld] = true;
            GameManager.manager.lastLevel = 0;
            GameManager.manager.currentLevel = 0;
            GameManager.manager.currentWorld++;
        }
        else if (GameManager.manager.currentLevel < 14)
        {
            FindObjectOfType<LoadingScript>().SceneSelect("MainMenu");
            GameManager.manager.currentLevel++;
        }
    }
}
