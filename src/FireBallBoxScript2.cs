/*
 * Fires fireballs on a timer. InvokeRepeating calls Fire2 after delay seconds and then every
 * waitTime seconds, and each call restarts the FireBallBox2 animation from its first frame.
 * FireBall2 plays the sound for 2 and spawns a fireball and a spark at point for 1; any other
 * value does nothing.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class FireBallBoxScript2 : MonoBehaviour {

    public float waitTime;
    public float delay;
    public Transform point;
    public GameObject fireball;
    public GameObject spark;

    private Animator anim;
    private AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();

        InvokeRepeating("Fire2", delay, waitTime);
    }

    public void FireBall2(int fire)
    {
        if(fire == 2)
        {
            source.Play();
        }

        if (fire == 1)
        {
            Instantiate(fireball, point.transform.position, transform.rotation);
            Instantiate(spark, point.transform.position, transform.rotation);
        }
    }

    public void Fire2()
    {
        // Normalized time 0 on layer 0 restarts the clip even if it is still playing.
        anim.Play("FireBallBox2", 0, 0f);    
    }
}
