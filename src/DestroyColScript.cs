using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class DestroyColScript : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        // Called each frame, but the object is gone 0.7 s after the first call.
        Destroy(gameObject, 0.7f);
	}
}
