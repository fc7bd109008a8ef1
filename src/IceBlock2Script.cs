/*
 * Trigger child that releases its parent's ice one second after the player enters, by making the
 * parent Rigidbody2D non-kinematic so physics drops it.
 */
using UnityEngine;

public class IceBlock2Script : MonoBehaviour {

    Rigidbody2D iceRigid;
	// Use this for initialization
	void Start () {
        iceRigid = GetComponentInParent<Rigidbody2D>();
	}
	
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            Invoke("DroppingIce",1f);
        }
        
    }

    void DroppingIce()
    {
        iceRigid.isKinematic = false;
    }
}
