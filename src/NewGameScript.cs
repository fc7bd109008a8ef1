using UnityEngine;

public class NewGameScript : MonoBehaviour
{
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>(); 
    }

    // Update is called once per frame
    void Update()
    {
        // Pushed every frame so the animator follows changes to newGame, such as a reset.
        anim.SetInteger("NewGame", GameManager.manager.newGame);
    }
}
