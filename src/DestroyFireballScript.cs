using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class DestroyFireballScript : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        // Removes the effect 0.5 s after it first updates.
        Destroy(gameObject, 0.5f);
	}
}
