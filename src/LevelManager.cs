/*
 * Runs one level's lives and death handling. Start copies the hearts from GameManager, filling in
 * startHeart when the stored value is zero. Fireballs decrement heart and then call PlayerKill or
 * GameOver. PlayerKill hides and freezes the player, waits 2 seconds and respawns at respawnPoint.
 * GameOver hides the player the same way, then shows the game-over panel, sets the manager's
 * gameOver flag and pauses time. Update writes heart back to GameManager whenever it is lower.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LevelManager : MonoBehaviour {

    public int startHeart = 5;

    public int coinCollected;

    public int heart;

    public GameObject respawnPoint;
    public GameObject deathParticle;
    public GameObject smoke;
    public GameObject gameOver;
    public GameObject heartMinus;

    public AudioClip gameOverSound;

    private PlayerMovementScript player;

    private Vector3 particleRotation;

    private AudioSource source;

    private CameraControlScript cameraControl;

    // Start is called before the first frame update
    void Start()
    {
        // A stored value of zero means a fresh run, or that the last heart was spent in a game
        // over, so the count restarts at startHeart (5 by default).
        if(GameManager.manager.currentHeart == 0)
        {
            GameManager.manager.currentHeart = startHeart;
        }

        heart = GameManager.manager.currentHeart;

        player = FindObjectOfType<PlayerMovementScript>();
        source = GetComponent<AudioSource>();
        cameraControl = FindObjectOfType<CameraControlScript>();

        Instantiate(smoke, player.transform.position, player.transform.rotation);
        gameOver.SetActive(false);
    }
    
    void Update()
    {
        // This only lowers the stored value. With currentHeart 4 and heart 3, it becomes 3; a
        // heart above currentHeart is not written back.
        if(GameManager.manager.currentHeart >= heart)
        {
            GameManager.manager.currentHeart = heart;
        }
    }

    public void GameOver()
    {
        StartCoroutine("GameOverCo");
    }

    public void PlayerKill()
    {
        StartCoroutine("PlayerKillCo");
    }

    public IEnumerator PlayerKillCo()
    {
        Instantiate(deathParticle, player.transform.position, deathParticle.transform.rotation);
        Instantiate(heartMinus, player.transform.position, player.transform.rotation);
        source.Play();
        // Disabling the movement script, renderer and collider and zeroing velocity leaves the
        // player still and untouchable during the wait. With the camera script disabled, the
        // camera holds on the death spot.
        player.enabled = false;
        player.GetComponent<SpriteRenderer>().enabled = false;
        player.GetComponent<Animator>().SetTrigger("Die");
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        player.GetComponent<CircleCollider2D>().enabled = false;
        cameraControl.enabled = false;

        yield return new WaitForSeconds(2);

        // Clearing creating means a hammer interrupted by death does not leave ControlButtonScript
        // blocking movement and hammering after respawn.
        player.creating = false;
        player.transform.position = respawnPoint.transform.position;
        Instantiate(smoke, player.transform.position, player.transform.rotation);
        cameraControl.enabled = true;
        player.GetComponent<SpriteRenderer>().enabled = true;
        player.GetComponent<CircleCollider2D>().enabled = true;
        player.enabled = true;
    }

    public IEnumerator GameOverCo()
    {
        Instantiate(deathParticle, player.transform.position, deathParticle.transform.rotation);
        Instantiate(heartMinus, player.transform.position, player.transform.rotation);
        source.Play();
        player.enabled = false;
        player.GetComponent<SpriteRenderer>().enabled = false;
        player.GetComponent<Animator>().SetTrigger("Die");
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        cameraControl.enabled = false;

        yield return new WaitForSeconds(2);

        player.creating = false;

        source.PlayOneShot(gameOverSound);
        cameraControl.enabled = true;
        GameManager.manager.gameOver = true;
        gameOver.SetActive(true);
        // timeScale 0 stops scaled time and physics. It stays 0 after this coroutine ends, because
        // nothing in LevelManager restores it.
        Time.timeScale = 0;
        
    }
}
