/*
 * Shows the tutorial's third message one second after a Hammer-tagged collider enters, then
 * freezes time. Unlike the other triggers, it hides the arrow and turns itself off afterwards.
 */
using UnityEngine;

public class Trigger3Script : MonoBehaviour
{
    bool triggered;
    TutorialScript tutorial;

    // Start is called before the first frame update
    void Start()
    {
        triggered = false;
        tutorial = FindObjectOfType<TutorialScript>();
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Hammer" && triggered == false)
        {
            Invoke("TriggerNext", 1);

        }

    }

    private void TriggerNext()
    {
        tutorial.tutorialPanel.SetActive(true);
        tutorial.tutorial2.SetActive(true);
        tutorial.okButton.SetActive(true);
        tutorial.Count.SetActive(true);
        tutorial.tutorialArrow.SetActive(false);
        // Disabling the collider and setting triggered stop later hammer entries from showing this
        // message again.
        GetComponent<BoxCollider2D>().enabled = false;
        triggered = true;
        Time.timeScale = 0;
    }
}
