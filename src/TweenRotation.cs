/*
 * Lerps Euler angles before converting, so a 360-degree span turns a full circle.
 */
using UnityEngine;

public class TweenRotation : Tweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor)
    {
        transform.rotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
    }
}
