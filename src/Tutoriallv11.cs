using UnityEngine;

public class Tutoriallv11 : MonoBehaviour
{
    public GameObject panel;
    // Start is called before the first frame update
    void Start()
    {
        // The panel appears after one second of play and freezes time until YesButton.
        Invoke("Tutor", 1f);
    }

    public void YesButton()
    {
        panel.SetActive(false);
        Time.timeScale = 1;
    }

    void Tutor()
    {
        panel.SetActive(true);
        Time.timeScale = 0;
    }
}
