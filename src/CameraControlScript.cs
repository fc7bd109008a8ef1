/*
 * Makes the orthographic camera trail the player while keeping its view inside a 2D border box.
 * Start caches the border's bounds once. Each Update eases x and y toward the player only when the
 * gap exceeds margin, then clamps the result so the view's edges stay within the box. LevelManager
 * disables this script while the player is dead.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class CameraControlScript : MonoBehaviour {

    public Transform player;

    public Vector2 margin;
    public Vector2 smoothing;
    public BoxCollider2D border;

    private Vector3 _min;
    private Vector3 _max;

    public bool IsFollowing { get; set; }

    // Start is called before the first frame update
    public void Start ()
    {
        _min = border.bounds.min;
        _max = border.bounds.max;
        IsFollowing = true;
    }
	
	// Update is called once per frame
	public void Update ()
    {
        var x = transform.position.x;
        var y = transform.position.y;

        if(IsFollowing)
        {
            if (Mathf.Abs(x - player.position.x) > margin.x)
            {
                // Lerp with smoothing times deltaTime closes a fraction of the remaining gap each
                // frame. For example, smoothing 2 at 60 fps closes about 3% of the gap per frame.
                x = Mathf.Lerp(x, player.position.x, smoothing.x * Time.deltaTime);
            }

            if (Mathf.Abs(y - player.position.y) > margin.y)
            {
                y = Mathf.Lerp(y, player.position.y, smoothing.y * Time.deltaTime);
            }
        }


        var camera = GetComponent<Camera>();
        // Half the visible width is the orthographic half-height times the aspect ratio. For
        // example, size 8 on a 1920x1080 screen gives 8 × 1.78 ≈ 14.2 units, so the centre stays
        // 14.2 units inside each side of the border.
        var halfWidth = camera.orthographicSize * ((float)Screen.width / Screen.height);

        x = Mathf.Clamp(x, _min.x + halfWidth, _max.x - halfWidth);
        y = Mathf.Clamp(y, _min.y + camera.orthographicSize, _max.y - camera.orthographicSize);

        transform.position = new Vector3(x, y, transform.position.z);
	}
}
