/*
 * Moves localPosition between from and to at the Tweener's factor.
 */
using UnityEngine;

public class TweenPosition : Tweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}
