/*
 * Respawn point that creates a new ice block here five seconds after an ice-tagged object leaves
 * its trigger.
 */
using UnityEngine;

public class IcePointScript : MonoBehaviour {

    public GameObject iceBlock;

    void OnTriggerExit2D(Collider2D Other)
    {
        if (Other.tag == "Ice")
        {
            Invoke("CreateIce", 5f);
        }
    }
    void CreateIce()
    {
        Instantiate(iceBlock, transform.position, transform.rotation);
    }
}
