using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class FirstScript : MonoBehaviour {

    // Start is called before the first frame update
    void Start()
    {
        // Needs a LoadingScript in the same scene, otherwise FindObjectOfType returns null and
        // this throws.
        FindObjectOfType<LoadingScript>().SceneSelect("MainMenu");
    }
}
