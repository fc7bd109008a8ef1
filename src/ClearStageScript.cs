/*
 * Drives the stage-clear star animation from the coins collected in this level. Each frame it sets
 * the Animator's Stars integer to 1 for one or two coins, 2 for three or four, and 3 for five.
 * With zero coins the parameter is left unchanged.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class ClearStageScript : MonoBehaviour {

    private Animator anim;

    private LevelManager levelManager;

    void Start()
    {
        anim = GetComponent<Animator>();
        levelManager = FindObjectOfType<LevelManager>();
    }
	
	// Update is called once per frame
	void Update () {

        if (levelManager.coinCollected == 1 || levelManager.coinCollected == 2)
        {
            anim.SetInteger("Stars", 1);
        }

        if(levelManager.coinCollected == 3 || levelManager.coinCollected == 4)
        {
            anim.SetInteger("Stars", 2);
        }

        if(levelManager.coinCollected == 5)
        {
            anim.SetInteger("Stars", 3);
        }
    }
}
