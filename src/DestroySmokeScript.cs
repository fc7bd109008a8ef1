using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class DestroySmokeScript : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        // The smoke effect is removed one second after appearing.
        Destroy(gameObject, 1);
	}
}
