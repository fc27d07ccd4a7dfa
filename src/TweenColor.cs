/*
 * Lerps the object's Image color between from and to at the Tweener's factor.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweenColor : Tweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void Sample(float factor)
    {
        GetComponent<Image>().color = Color.Lerp(from, to, factor);
    }
}
