/*
 * Level exit that opens once the player holds the key. Update switches the animator to its HasKey
 * state and spawns smoke once when KeyScript sets triggered. Touching the exit with the key
 * freezes time, shows the clear box, plays a sound and sets the star count from the coins
 * collected in the level.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {

    public GameObject clearBox;
    public GameObject smoke;
    /// <summary>
    /// KeyScript sets this on pickup and Update clears it after one smoke spawn, so the effect
    /// fires once each time it is set.
    /// </summary>
    public bool triggered;
    PlayerMovementScript player;
    LevelManager levelManager;
    AudioSource source;
    Animator anim;
    
    // Use this for initialization
    void Start () {
        player = FindObjectOfType<PlayerMovementScript>();
        levelManager = FindObjectOfType<LevelManager>();
        source = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();

        triggered = false;
        clearBox.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		if(player.hasKey)
        {
            anim.SetBool("HasKey", true);
        }

        if(triggered)
        {
            Instantiate(smoke, transform.position, transform.rotation);
            triggered = false;
        }
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && player.hasKey)
        {
            Time.timeScale = 0;
            clearBox.SetActive(true);
            source.Play();
            // Coins map to stars: 1 or 2 give one, 3 or 4 give two, and 5 gives three. A count of
            // 0, or above 5, leaves the Stars parameter unchanged.
            if (levelManager.coinCollected == 1 || levelManager.coinCollected == 2)
            {
                clearBox.GetComponent<Animator>().SetInteger("Stars", 1);
            }
            if(levelManager.coinCollected == 3 || levelManager.coinCollected == 4)
            {
                clearBox.GetComponent<Animator>().SetInteger("Stars", 2);
            }
            if(levelManager.coinCollected == 5)
            {
                clearBox.GetComponent<Animator>().SetInteger("Stars", 3);
            }
        }
        
    }
}
