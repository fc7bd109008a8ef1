/*
 * Falling ice block. Two seconds after the player enters its trigger, it turns non-kinematic and
 * falls. Touching a wall spawns the break particles and removes the block.
 */
using UnityEngine;

public class IceBlockScript : MonoBehaviour {

    Rigidbody2D iceRigid;
    public ParticleSystem iceBreak;
	// Use this for initialization
	void Start () {
        iceRigid = GetComponent<Rigidbody2D>();
	}
	
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            Invoke("DroppingIce",2f);
        }
        if(other.tag == "Wall")
        {
            Instantiate(iceBreak, transform.position, iceBreak.transform.rotation);
            Destroy(gameObject);
        }
    }

    void DroppingIce()
    {
        iceRigid.isKinematic = false;
    }
}
