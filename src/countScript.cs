/*
 * Hides its own object when Counted gets 1; other counts do nothing.
 */
using UnityEngine;

public class countScript : MonoBehaviour
{

    public void Counted(int count)
    {
        if(count == 1)
        {
            gameObject.SetActive(false);
        }
    }
}
