/*
 * Hammer hit effect that spawns smoke, removed after one second, where the hammer touches a box or
 * a ladder, or an empty slot while the player carries an object (objectId not 0). It only shows
 * the effect, and HammerScript2 does the taking and placing.
 */
using UnityEngine;

public class HammerScript : MonoBehaviour {

    public GameObject smoke;
    PlayerMovementScript player;
	// Use this for initialization
	void Start () {
        player = FindObjectOfType<PlayerMovementScript>();
	}

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Box")
        {
            Destroy(Instantiate(smoke, other.transform.position, other.transform.rotation), 1f);
        }
        
        if(other.tag == "Ladder")
        {
            Destroy(Instantiate(smoke, other.transform.position, other.transform.rotation), 1f);
        }
         
        if(other.tag == "Empty" && player.objectId != 0)
        {
            Destroy(Instantiate(smoke, other.transform.position, other.transform.rotation), 1f);
        }
    }
}
