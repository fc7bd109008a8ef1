/*
 * Handles a pending game-over flag each frame. If the current world is not yet completed, its coin
 * total, per-level coins and completion flags (20 slots each) are wiped, and play restarts at
 * level 0. Completed worlds keep their records. In both cases the flag is cleared, so this runs
 * once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverReset : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
        if (!GameManager.manager.gameOver)
            return;

        if (!GameManager.manager.compleatedWorld[GameManager.manager.currentWorld])
        {
            GameManager.manager.totalWorldsCoin[GameManager.manager.currentWorld] = 0;
            GameManager.manager.totalLevelCoins[GameManager.manager.currentWorld].levelCoins = new int[20];
            GameManager.manager.totalLevelCoins[GameManager.manager.currentWorld].comlpeted = new bool[20];
            GameManager.manager.currentLevel = 0;
            GameManager.manager.gameOver = false;
        }
        else
            GameManager.manager.gameOver = false;
    }
	 
}
