/*
 * Moves objects between the level and the player. Hitting a box or ladder while make is false
 * destroys it and stores its kind in player.objectId (1 for box, 2 for ladder). Hitting an empty
 * slot while carrying something rebuilds that kind there and clears objectId. Each action
 * schedules CreatingTime half a second later to reset player.creating.
 */
using UnityEngine;

public class HammerScript2 : MonoBehaviour {

    public GameObject box;
    public GameObject Ladder;
    PlayerMovementScript player;
    Vector3 createPoint;

	// Use this for initialization
	void Start () {
        player = FindObjectOfType<PlayerMovementScript>();

    }
	
    public void OnTriggerEnter2D(Collider2D other)
    {
        createPoint = new Vector3(other.transform.position.x, other.transform.position.y, other.transform.position.z);
        if (other.tag == "Box" && player.make == false) {
            Destroy(other.gameObject);
            player.objectId = 1;
            Invoke("CreatingTime", 0.5f);
        }
        if (other.tag == "Ladder" && player.make == false) {
            Destroy(other.gameObject);
            player.objectId = 2;
            Invoke("CreatingTime", 0.5f);
        }
        // Example: carrying a ladder (objectId 2) into an Empty spawns Ladder at the slot's
        // position with the player's rotation, and objectId then returns to 0.
        if (other.tag == "Empty" && player.objectId != 0)
        {
            if(player.objectId == 1)
            {
                Instantiate(box, createPoint, player.transform.rotation);
            }
            if (player.objectId == 2)
            {
                Instantiate(Ladder, createPoint, player.transform.rotation);
            }
            player.objectId = 0;
            Invoke("CreatingTime", 0.5f);
        }
    }

    public void CreatingTime()
    {
        player.creating = false;
    }
}
