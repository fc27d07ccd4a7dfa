/*
 * Scales localScale between from and to; the defaults grow from zero to one.
 */
using UnityEngine;

public class TweenScale : Tweener
{
    public Vector3 from;
    public Vector3 to = Vector3.one;

    protected override void Sample(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}
