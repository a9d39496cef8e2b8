/*
 * Moves the object along a quadratic Bezier curve from its starting local position to the origin,
 * with the start dropped to y = 0 as the control point, over frames in a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class test : MonoBehaviour {

    Vector2 start;
    private float time;
    private Vector3 p;

    public float num;
    public TrailRenderer rend;

    private void Start()
    {
        start = transform.localPosition;
        p = start;
        p.y = 0;
        stmove();
        rend.enabled = true;
    }

    public void stmove()
    {
        time = 0;
        StartCoroutine(move());
    }


    IEnumerator move()
    {
        // time is clamped to exactly 1, so this equality ends the loop; with num = 2 at 60 fps
        // each frame adds 2/60, about 30 frames.
        while (time != 1)
        {
            yield return null;
            time += Time.deltaTime * num;
            if (time > 1)
            {
                time = 1;
            }
            Vector3 pos1 = Vector3.Lerp(start, p, time);
            Vector3 pos2 = Vector3.Lerp(p, new Vector3(0,0,0), time);
            // Lerping the two lerps yields the Bezier point.
            Vector3 position = Vector3.Lerp(pos1, pos2, time);
            transform.localPosition = position;
            Debug.Log(transform.localPosition);
        }
    }


}
