/*
 * Moves a fireball along its local -x axis each frame at moveSpeed and resolves what it hits.
 * Hitting the player spawns the impact effect and removes a heart. If that was the last heart it
 * starts LevelManager's game over; otherwise it starts the death-and-respawn sequence. Walls,
 * boxes and ice only spawn the effect and destroy the fireball.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class FireballRightScript : MonoBehaviour {

    public GameObject fireballCol;
    public float moveSpeed;

    private LevelManager levelManager;

    // Start is called before the first frame update
    void Start()
    {
        levelManager = FindObjectOfType<LevelManager>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // The check runs before the decrement. Example: heart 1 becomes 0 and GameOver runs; heart
        // 3 becomes 2 and PlayerKill runs.
        if (other.tag == "Player" && levelManager.heart <= 1)
        {
            Instantiate(fireballCol, transform.position, transform.rotation);
            levelManager.heart--;
            levelManager.GameOver();
            Destroy(gameObject);
        }
        else if (other.tag == "Player" && levelManager.heart > 1)
        {
            Instantiate(fireballCol, transform.position, transform.rotation);
            levelManager.heart--;
            levelManager.PlayerKill();
            Destroy(gameObject);
        }

        if (other.tag == "Wall" || other.tag == "Box" || other.tag == "Ice")
        {
            Instantiate(fireballCol, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
