using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class CoinTextScript : MonoBehaviour {

    private Text text;

    private LevelManager levelManager;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
        levelManager = FindObjectOfType<LevelManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame from the level's coin count.
        text.text = "" + levelManager.coinCollected;
    }
}
