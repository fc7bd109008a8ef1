/*
 * Settings panel for choosing one of four control layouts, stored as 1 to 4 in
 * GameManager.manager.controlHud. Start caches each option's child Text and Image, and Update
 * redraws them every frame from that shared value. The chosen option shows its label and its
 * selected sprite, while the other three hide their labels and show unselected sprites. The button
 * handlers only write the number, so the view changes on the next frame. Any other value leaves
 * the visuals as they were last drawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerOptionScript : MonoBehaviour {

    public GameObject control01;
    public GameObject control02;
    public GameObject control03;
    public GameObject control04;
    public Sprite selected01;
    public Sprite selected02;
    public Sprite selected03;
    public Sprite selected04;
    public Sprite unselected01;
    public Sprite unselected02;
    public Sprite unselected03;
    public Sprite unselected04;

    /// <summary>
    /// Layout used when controlHud is still 0, which is treated here as no choice made yet.
    /// </summary>
    int defaultControl = 1;
    Text text01;
    Text text02;
    Text text03;
    Text text04;
    Image image01;
    Image Image02;
    Image image03;
    Image Image04;

	// Use this for initialization
	void Start () {
		// Filling in the default here means the first Update highlights option 1 instead of
		// leaving the options as they were set up in the scene.
		if(GameManager.manager.controlHud == 0)
        {
            GameManager.manager.controlHud = defaultControl;
        }

        text01 = control01.GetComponentInChildren<Text>();
        text02 = control02.GetComponentInChildren<Text>();
        text03 = control03.GetComponentInChildren<Text>();
        text04 = control04.GetComponentInChildren<Text>();

        image01 = control01.GetComponent<Image>();
        Image02 = control02.GetComponent<Image>();
        image03 = control03.GetComponent<Image>();
        Image04 = control04.GetComponent<Image>();

    }
	
	// Update is called once per frame
	void Update () {

        // These are separate ifs, but the values exclude each other, so at most one block runs per
        // frame.
        if(GameManager.manager.controlHud == 1)
        {
            text01.enabled = true;
            text02.enabled = false;
            text03.enabled = false;
            text04.enabled = false;

            image01.sprite = selected01;
            Image02.sprite = unselected02;
            image03.sprite = unselected03;
            Image04.sprite = unselected04;
        }
        if (GameManager.manager.controlHud == 2)
        {
            text01.enabled = false;
            text02.enabled = true;
            text03.enabled = false;
            text04.enabled = false;

            image01.sprite = unselected01;
            Image02.sprite = selected02;
            image03.sprite = unselected03;
            Image04.sprite = unselected04;
        }
        if (GameManager.manager.controlHud == 3)
        {
            text01.enabled = false;
            text02.enabled = false;
            text03.enabled = true;
            text04.enabled = false;

            image01.sprite = unselected01;
            Image02.sprite = unselected02;
            image03.sprite = selected03;
            Image04.sprite = unselected04;
        }
        if (GameManager.manager.controlHud == 4)
        {
            text01.enabled = false;
            text02.enabled = false;
            text03.enabled = false;
            text04.enabled = true;

            image01.sprite = unselected01;
            Image02.sprite = unselected02;
            image03.sprite = unselected03;
            Image04.sprite = selected04;
        }
    }

    /// <summary>
    /// Each button target stores only its layout number, and InGameMenuScript reads the same value
    /// to choose which on-screen controller to show.
    /// </summary>
    public void Controller01()
    {
        GameManager.manager.controlHud = 1;
    }
    public void Controller02()
    {
        GameManager.manager.controlHud = 2;
    }
    public void Controller03()
    {
        GameManager.manager.controlHud = 3;
    }
    public void Controller04()
    {
        GameManager.manager.controlHud = 4;
    }
 }
