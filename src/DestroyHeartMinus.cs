using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class DestroyHeartMinus : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        // The heart-loss marker is removed one second after appearing.
        Destroy(gameObject, 1);
	}
}
