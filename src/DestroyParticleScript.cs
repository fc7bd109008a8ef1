/*
 * Removes its particle-effect object once the ParticleSystem has stopped playing. It checks every
 * frame and returns early while the system is still playing.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class DestroyParticleScript : MonoBehaviour {

    ParticleSystem thisParticle;

    void Start()
    {
        thisParticle = GetComponent<ParticleSystem>();    
    }

    // Update is called once per frame
    void Update () {
        if (thisParticle.isPlaying)
        {
            return;
        }

        Destroy(gameObject);
	}
}
