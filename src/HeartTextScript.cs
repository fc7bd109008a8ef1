using UnityEngine;
using UnityEngine.UI;

public class HeartTextScript : MonoBehaviour {

    Text text;
    LevelManager levelManager;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
        levelManager = FindObjectOfType<LevelManager>();
	}
	
	// Update is called once per frame
	void Update () {
        // This rebuilds the text every frame, so it always matches levelManager.heart.
        text.text = "" + levelManager.heart;
	}
}
