/*
 * Level-select button that shows the level's 1-based number and a star sprite based on its best
 * saved coin count. Clicking it loads that level and records it as the current world and level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelStarsScript : MonoBehaviour {

    public int world;
    public int level;
    public Sprite oneStars;
    public Sprite twoStars;
    public Sprite threeStars;
    Image image;
    Text text;

	// Use this for initialization
	void Start () {
        image = GetComponent<Image>();
        text = GetComponentInChildren<Text>();

        text.text = "" + (level + 1);
    }
	
	// Update is called once per frame
	void Update () {
		// The checks run in order and the last match wins: 1 or 2 coins give one star, 3 or 4 give
		// two, and 5 or more give three. A count of 0 leaves the sprite unchanged.
		if(GameManager.manager.totalLevelCoins[world].levelCoins[level] > 0)
        {
            image.sprite = oneStars;
        }
        if (GameManager.manager.totalLevelCoins[world].levelCoins[level] > 2)
        {
            image.sprite = twoStars;
        }
        if (GameManager.manager.totalLevelCoins[world].levelCoins[level] > 4)
        {
            image.sprite = threeStars;
        }
    }

    public void LevelSelect()
    {
        FindObjectOfType<LoadingScript>().SceneSelect("level" + (world + 1) + "." + (level + 1));
        GameManager.manager.currentWorld = world;
        GameManager.manager.currentLevel = level;
    }
}
