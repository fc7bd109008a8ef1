/*
 * Shows and applies the camera zoom choice stored in GameManager.manager.cameraHud. The buttons
 * call ZoomOne, ZoomTwo or ZoomThree to store 1, 2 or 3. Every Update then redraws the three
 * indicator images and sets the main camera's orthographic size from that value, so the choice
 * carries across scenes through the shared manager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class CameraSelectScript : MonoBehaviour {

    public Image zoom1;
    public Image zoom2;
    public Image zoom3;

    public Sprite zoomSelect;
    public Sprite zoomEmpty;

    private GameObject mainCamera;

    private float cameraSize;

    public int defaultSize = 1;

    // Start is called before the first frame update
    void Start()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");

        // Zero means no choice has been made yet, so defaultSize is used. A value outside 1 to 3
        // would leave cameraSize at its previous value, which starts at 0.
        if(GameManager.manager.cameraHud == 0)
        {
            GameManager.manager.cameraHud = defaultSize;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.manager.cameraHud == 1)
        {
            zoom1.sprite = zoomSelect;
            zoom2.sprite = zoomEmpty;
            zoom3.sprite = zoomEmpty;
            // A smaller orthographic size shows less of the world, so option 3 (size 8) is the
            // closest zoom and option 1 (size 16) the widest.
            cameraSize = 16;
        }

        if (GameManager.manager.cameraHud == 2)
        {
            zoom1.sprite = zoomEmpty;
            zoom2.sprite = zoomSelect;
            zoom3.sprite = zoomEmpty;
            cameraSize = 12;
        }

        if (GameManager.manager.cameraHud == 3)
        {
            zoom1.sprite = zoomEmpty;
            zoom2.sprite = zoomEmpty;
            zoom3.sprite = zoomSelect;
            cameraSize = 8;
        }

        mainCamera.GetComponent<Camera>().orthographicSize = cameraSize;
    }

    public void ZoomOne()
    {
        GameManager.manager.cameraHud = 1;
    }

    public void ZoomTwo()
    {
        GameManager.manager.cameraHud = 2;
    }

    public void ZoomThree()
    {
        GameManager.manager.cameraHud = 3;
    }
}
