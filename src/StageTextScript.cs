using UnityEngine;
using UnityEngine.UI;

public class StageTextScript : MonoBehaviour {

    Text text;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        // currentLevel starts at 0, so it is shown plus one.
        text.text = "STAGE  " + (GameManager.manager.currentLevel + 1);
	}
}
