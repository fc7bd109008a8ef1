/*
 * Unlocks progress in one click: restores normal time, marks a game as started, sets the last
 * world to 2, flags the first three worlds as completed and reloads the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheatButtonScript : MonoBehaviour {

	public void Clicked () {
        Time.timeScale = 1;
        GameManager.manager.newGame = 1;
        GameManager.manager.lastWorld = 2;

        GameManager.manager.compleatedWorld[0] = true;
        GameManager.manager.compleatedWorld[1] = true;
        GameManager.manager.compleatedWorld[2] = true;
        FindObjectOfType<LoadingScript>().SceneSelect(SceneManager.GetActiveScene().name);
    }
}
