/*
 * Handles a pickup coin. When the player touches it, it spawns an effect, plays the sound and
 * marks itself picked. From then on, Update disables its collider and flies it toward coinPoint at
 * 40 units per second until it is destroyed.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class CoinScript : MonoBehaviour {

    public Transform coinPoint;

    public GameObject col;
    public GameObject coinUi;

    private float speed = 40;

    private bool picked;

    private LevelManager levelManager;

    private AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        levelManager = FindObjectOfType<LevelManager>();
        source = GetComponent<AudioSource>();
        picked = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (picked)
        {
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            transform.position = Vector3.MoveTowards(transform.position, coinPoint.position, speed * Time.deltaTime);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            Instantiate(col, transform.position, transform.rotation);
            source.Play();
            picked = true;
            // The object is destroyed at 0.8 s and DestroyCoin runs at 0.7 s, so the count rises
            // and the UI animation fires just before the coin disappears. An Invoke scheduled
            // after the destroy time would never run.
            Destroy(gameObject, 0.8f);
            Invoke("DestroyCoin", 0.7f);
        }
    }

    void DestroyCoin()
    {
        // coinCollected is what the coin counter text and the stage-clear stars read.
        levelManager.coinCollected++;
        coinUi.GetComponent<Animator>().SetTrigger("CoinDestroy");
    }

}
