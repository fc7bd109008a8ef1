using UnityEngine;

public class HammerScript : MonoBehaviour {

    public GameObject smoke;
    PlayerMovementScript player;
	// Use this for initialization
	void Start () {
        player = FindObjectOfType<PlayerMovementScript>();
	}

    /// <summary>
    /// This only spawns smoke. The object itself is removed or built by HammerScript2. An "Empty"
    /// slot only smokes when the player is carrying an object.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Box")
        {
            Instantiate(smoke, other.transform.position, other.transform.rotation);
            // This destroys whichever "Smoke"-tagged object is found first, which may not be the
            // one that was just spawned.
            Destroy(GameObject.FindGameObjectWithTag("Smoke"), 1f);
        }
        
        if(other.tag == "Ladder")
        {
            Instantiate(smoke, other.transform.position, other.transform.rotation);
            Destroy(GameObject.FindGameObjectWithTag("Smoke"), 1f);
        }
         
        if(other.tag == "Empty" && player.objectId != 0)
        {
            Instantiate(smoke, other.transform.position, other.transform.rotation);
            Destroy(GameObject.FindGameObjectWithTag("Smoke"), 1f);
        }
    }
}
