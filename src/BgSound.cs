using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class BgSound : MonoBehaviour {

    public static BgSound soundManagement;
    public GameObject bgDungeon;
    public GameObject mainSound;

    public bool active;

    int sceneIndex;

    private void Awake()
    {
        // The first instance survives scene loads; later copies destroy themselves so only one
        // music player plays.
        if (soundManagement == null) //-- Check to see if instance is set.
        {
            DontDestroyOnLoad(gameObject); //-- If no duplicates exist call what is tagged using DontDestoryOnLoad.
            soundManagement = this; //-- Inside 'soundManagement' class select current instance using 'this'.
        }
        else if (soundManagement != this) //-- If sound/music gameObject already exists on a different scene then...
        {
            Destroy(gameObject); //-- it will destroy that gameObject.
        }
        // This runs even on a copy that is being destroyed.
        active = true;
    }

    private void Update()
    {
        // Build indices 0 to 5 (menus) use the main music; higher indices (levels) the dungeon music.
        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        if(sceneIndex <= 5)
        {
            bgDungeon.SetActive(false);
            mainSound.SetActive(true);
        }

        if(sceneIndex > 5)
        {
            mainSound.SetActive(false);
            bgDungeon.SetActive(true);
        }
    }
}
