/*
 * Shows a world's stars and its locked or unlocked image on the world select screen, using the
 * coin totals and progress in GameManager.manager for the index in worlds. A click goes to the
 * tutorial, to the world's current level or to the world's level list.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldStarsScript : MonoBehaviour
{
    public int worlds;
    public Sprite unlocked;
    public GameObject Star1, Star2, Star3;
    private Image image;

    // Start is called before the first frame update
    void Start()
    {
        Star1.SetActive(false);
        Star2.SetActive(false);
        Star3.SetActive(false);
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Thresholds stack: 30 coins shows Star1 only, 50 shows two stars, and 75 or more shows
        // all three. Update never hides a star again once it is shown.
        if (GameManager.manager.totalWorldsCoin[worlds] > 20)
        {
            Star1.SetActive(true);
        }   

        if (GameManager.manager.totalWorldsCoin[worlds] > 40)
        {
            Star2.SetActive(true);
        }

        if (GameManager.manager.totalWorldsCoin[worlds] >= 75)
        {
            Star3.SetActive(true);
        }

        if (worlds <= GameManager.manager.lastWorld)
        {
            image.sprite = unlocked;

        }

    }

    public void WorldSelect()
    {
        // A world can be picked only up to lastWorld. A completed world opens its Worlds scene;
        // otherwise the last level index is used, so worlds 1 with lastLevel 0 loads Level2.1.
        if(worlds <= GameManager.manager.lastWorld && GameManager.manager.newGame == 0)
        {
            FindObjectOfType<LoadingScript>().SceneSelect("TutorialLevel");
        }

        if(worlds <= GameManager.manager.lastWorld && !GameManager.manager.compleatedWorld[worlds] && GameManager.manager.newGame > 0)
        {
            GameManager.manager.currentWorld = worlds;
            GameManager.manager.currentLevel = GameManager.manager.lastLevel;
            FindObjectOfType<LoadingScript>().SceneSelect("Level" + (worlds +1) + "." + (GameManager.manager.lastLevel + 1));

        }

        if (worlds <= GameManager.manager.lastWorld && GameManager.manager.compleatedWorld[worlds] && GameManager.manager.newGame > 0)
        {
            FindObjectOfType<LoadingScript>().SceneSelect("Worlds" + (worlds + 1));
        }

    }
}
