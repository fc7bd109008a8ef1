/*
 * Patrols back and forth. Each frame it tests a circle of radius 1 at check against whatIsWall and
 * reverses direction on contact. It then mirrors the sprite through localScale and moves at
 * moveSpeed in the current direction.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class FishScript : MonoBehaviour {

    public Transform check;
    public LayerMask whatIsWall;

    public bool onWall;
    public bool moveRight;

    public float moveSpeed;

    private float checkRadius = 1;

    // Update is called once per frame
    void Update()
    {
        onWall = Physics2D.OverlapCircle(check.position, checkRadius, whatIsWall);

        if (onWall)
        {
            // The flip happens on every frame the circle overlaps a wall, not just on first
            // contact.
            moveRight = !moveRight;
        }

        if (moveRight)
        {
            transform.localScale = new Vector3(1, 1, 1);
            transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
        }
        else
        {
            transform.localScale = new Vector3(-1, 1, 1);
            transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
        }
    }
}
