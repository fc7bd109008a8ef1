/*
 * Shows the tutorial's second message 0.6 seconds after a Hammer-tagged collider enters this
 * trigger. It reuses the panel objects held by TutorialScript, then freezes game time until Ok is
 * pressed.
 */
using UnityEngine;

public class Trigger2Script : MonoBehaviour
{

    TutorialScript tutorial;

    // Start is called before the first frame update
    void Start()
    {
        tutorial = FindObjectOfType<TutorialScript>();
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Hammer")
        {
            Invoke("Trigger2", 0.6f);

        }

    }

    private void Trigger2()
    {
        tutorial.tutorialPanel.SetActive(true);
        tutorial.tutorial1.SetActive(true);
        tutorial.okButton.SetActive(true);
        tutorial.Count.SetActive(true);
        // This step also shows the tutorial arrow.
        tutorial.tutorialArrow.SetActive(true);
        Time.timeScale = 0;
    }
}
