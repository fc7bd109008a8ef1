/*
 * Tracks whether this checker overlaps an object tagged Empty and publishes the result through
 * enter, which ControlButtonScript reads before allowing a hammer. While overlapping, the slot
 * shows emptySelect and enter becomes 1 when objectId is nonzero and both movement flags are
 * false. It shows boxSelect and enter becomes 2 when objectId is 0 and canMove is set. Leaving
 * clears the sprite and sets enter back to 0.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class EmptyCheckScript : MonoBehaviour {

    public int enter;

    public Sprite boxSelect;
    public Sprite emptySelect;

    public GameObject empty;

    private PlayerMovementScript player;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerMovementScript>();
    }

    /// <summary>
    /// This runs on every physics step during the overlap, so the sprite is reassigned and the
    /// Animation restarted repeatedly. If neither case matches, enter keeps its previous value.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if(other.tag == "Empty" && player.objectId != 0 && !player.canMove && !player.canNotMove)
        {
            other.gameObject.GetComponent<SpriteRenderer>().sprite = emptySelect;
            other.gameObject.GetComponent<Animation>().Play();
            // empty keeps the last slot matched in this case; OnTriggerExit2D does not clear it.
            empty = other.gameObject;
            enter = 1;
        }
        else if(other.tag == "Empty" && player.objectId == 0 && player.canMove)
        {
            other.gameObject.GetComponent<SpriteRenderer>().sprite = boxSelect;
            other.gameObject.GetComponent<Animation>().Play();
            enter = 2;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if(other.tag == "Empty")
        {
            other.gameObject.GetComponent<SpriteRenderer>().sprite = null;
            other.gameObject.GetComponent<Animation>().Stop();
            enter = 0;
        }
    }
}
