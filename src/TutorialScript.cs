/*
 * Opens the first tutorial message one second into the scene, gives trigger1 EmptyCheckScript's
 * boxSelect sprite, plays its animation and pauses time. The trigger scripts and
 * TutorialButtonScript reach these message objects through its public fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour
{
    public GameObject okButton;
    public GameObject Count;
    public GameObject tutorialArrow;
    public GameObject tutorialPanel;
    public GameObject tutorial0;
    public GameObject tutorial1;
    public GameObject tutorial2;
    public GameObject tutorial3;
    public GameObject trigger1;
    private EmptyCheckScript empty;

    // Start is called before the first frame update
    void Start()
    {
        Invoke("StartCo", 1);
    }

    private void StartCo()
    {
        empty = FindObjectOfType<EmptyCheckScript>();
        tutorialArrow.SetActive(false);
        tutorial0.SetActive(true);
        tutorialPanel.SetActive(true);
        okButton.SetActive(true);
        Count.SetActive(true);
        trigger1.GetComponent<SpriteRenderer>().sprite = empty.boxSelect;
        trigger1.GetComponent<Animation>().Play();
        Time.timeScale = 0;
    }
}
