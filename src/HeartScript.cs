/*
 * Collectible heart. When it touches the player, it spawns the col effect, plays its sound and
 * flies toward heartPoint at 40 units per second. At 0.9 s DestroyHeart adds one to the level's
 * heart count and triggers the UI animation, and the object is destroyed at 1 s.
 */
using UnityEngine;

public class HeartScript : MonoBehaviour {

    public Transform heartPoint;
    public GameObject col;
    public GameObject heartUi;
    bool picked;
    float speed = 40f;
    LevelManager levelManager;
    AudioSource source;
    // Use this for initialization
    void Start () {
        levelManager = FindObjectOfType<LevelManager>();
        source = GetComponent<AudioSource>();
        picked = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(picked)
        {
            transform.position = Vector3.MoveTowards(transform.position, heartPoint.position, speed * Time.deltaTime);
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            Instantiate(col, transform.position, transform.rotation);
            source.Play();
            picked = true;
            // The destroy at 1 s comes after the Invoke at 0.9 s, so the heart count is updated
            // before the object is gone.
            Destroy(gameObject, 1);
            Invoke("DestroyHeart", 0.9f);
        }
    }

    void DestroyHeart()
    {
        levelManager.heart++;
        heartUi.GetComponent<Animator>().SetTrigger("HeartDestroy");
    }
}
