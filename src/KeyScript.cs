/*
 * Key pickup. When it touches the player, it plays a sound, spawns col and sets player.hasKey so
 * the exit opens. It also sets exit.triggered so ExitScript spawns its smoke once. The key then
 * flies to keyPoint at 60 units per second. The UI key image appears at 0.7 s, and the key is
 * destroyed at 0.8 s.
 */
using UnityEngine;

public class KeyScript : MonoBehaviour {

    public Transform keyPoint;
    public GameObject col;
    public GameObject keyImage;
    bool picked;
    float speed = 60f;
    PlayerMovementScript player;
    ExitScript exit;
    AudioSource source;
	// Use this for initialization
	void Start () {
        player = FindObjectOfType<PlayerMovementScript>();
        exit = FindObjectOfType<ExitScript>();
        source = GetComponent<AudioSource>();
        picked = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(picked == true)
        {
            transform.position = Vector3.MoveTowards(transform.position, keyPoint.position, speed * Time.deltaTime);
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            source.Play();
            Instantiate(col, transform.position, transform.rotation);
            picked = true;
            player.hasKey = true;
            exit.triggered = true;
            Destroy(gameObject, 0.8f);
            Invoke("DestroyKey", 0.7f);
        }
    }
    void DestroyKey()
    {
        keyImage.SetActive(true);
    }
}
