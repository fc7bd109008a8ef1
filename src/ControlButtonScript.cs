/*
 * Turns on-screen button presses into player actions. LeftButton and RightButton only set a
 * direction and a walk flag. Update then faces the sprite and, once walkTimers reaches timeToWalk,
 * calls Move with 1 or -1, holding Move(0) while the player is creating or onDrop. ResetButton
 * stops walking and climbing and zeroes the timer. HammerButton starts the hammer animation when
 * EmptyCheckScript reports an overlap.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class ControlButtonScript : MonoBehaviour {

    private PlayerMovementScript player;
    private EmptyCheckScript empty;

    private AudioSource source;

    private bool facingRight;
    private bool walk;

    private float walkTimers;
    private float timeToWalk = 0.15f;

    private void Start()
    {
        player = FindObjectOfType<PlayerMovementScript>();
        empty = FindObjectOfType<EmptyCheckScript>();
        source = GetComponent<AudioSource>();
        facingRight = true;
        walk = false;
    }

    private void Update()
    {
        if (!walk)
        {
            player.Move(0);
        }
        else
        {
            // Flipping localScale.x mirrors the sprite. The facing stays fixed while creating is
            // set.
            if (facingRight && !player.creating)
            {
                player.transform.localScale = new Vector3(1, 1, 1);
            }

            if(!facingRight && !player.creating)
            {
                player.transform.localScale = new Vector3(-1, 1, 1);
            }

            walkTimers += Time.deltaTime;
            // Example: with timeToWalk 0.15, a right press turns the sprite at once, and the
            // player starts moving on the first frame walkTimers reaches 0.15 s. A press released
            // before that only turns the player.
            if (facingRight && walkTimers >= timeToWalk && !player.creating && !player.onDrop)
            {
                player.Move(1);
            }
            else if(!facingRight && walkTimers >= timeToWalk && !player.creating && !player.onDrop)
            {
                player.Move(-1);
            }
            else
            {
                // Reached while turning, hammering or on a drop; the sound starts here once and
                // goes on while walking.
                player.Move(0);
                if (!source.isPlaying)
                    source.Play();
            }
        }
    }

    public void LeftButton()
    {      
        facingRight = false;
        walk = true;

    }

    public void RightButton()
    {      
        facingRight = true;
        walk = true;
    }

    public void DownButton()
    {
        // Climbing works only on a ladder and not mid-hammer. Climb(0) in ResetButton is what
        // stops the climb.
        if (!player.creating && player.onLadder)
        {
            player.Climb(-1);
            source.Play();
        }
    }

    public void UpButton()
    {
        if (!player.creating && player.onLadder)
        {
            player.Climb(1);
            source.Play();
        }
    }

    public void ResetButton()
    {
        walk = false;
        walkTimers = 0;
        player.Climb(0);
        source.Stop();
    }

    public void HammerButton()
    {
        // enter is 1 or 2 while EmptyCheckScript overlaps an Empty slot, and 0 otherwise. creating
        // stays true until other code clears it, so repeated presses during a hammer do nothing.
        if(empty.enter != 0 && !player.creating)
        {
            player.creating = true;
            player.GetComponent<Animator>().SetTrigger("Hammering");
        }
    }
}
