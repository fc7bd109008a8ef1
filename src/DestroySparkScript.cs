using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class DestroySparkScript : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        // Removes the spark 0.35 s after its first update.
        Destroy(gameObject, 0.35f);
	}
}
