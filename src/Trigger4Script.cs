/*
 * Shows the tutorial's fourth message 0.6 seconds after a Hammer-tagged collider enters this
 * trigger, then stops game time; the arrow is left as it was.
 */
using UnityEngine;

public class Trigger4Script : MonoBehaviour
{
    TutorialScript tutorial;

    // Start is called before the first frame update
    void Start()
    {
        tutorial = FindObjectOfType<TutorialScript>();
    }


    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Hammer")
        {
            Invoke("Trigger4", 0.6f);

        }

    }

    private void Trigger4()
    {
        tutorial.tutorialPanel.SetActive(true);
        tutorial.tutorial3.SetActive(true);
        tutorial.okButton.SetActive(true);
        tutorial.Count.SetActive(true);
        Time.timeScale = 0;
    }
}
