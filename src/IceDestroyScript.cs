/*
 * When ice or a wall enters this trigger, it plays the parent's Break animation, freezes the
 * linked box's physics, disables its collider and destroys the parent half a second later.
 */
using UnityEngine;

public class IceDestroyScript : MonoBehaviour {

    Animator anim;
    public GameObject box;
	// Use this for initialization
	void Start () {
        anim = GetComponentInParent<Animator>();
	}
	
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Ice" || other.tag =="Wall")
        {
            anim.SetTrigger("Break");
            box.GetComponent<Rigidbody2D>().isKinematic = true;
            box.GetComponent<BoxCollider2D>().enabled = false;
            Destroy(transform.parent.gameObject, 0.5f);
        }
    }
}
