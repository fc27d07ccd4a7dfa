using UnityEngine;

/// <summary>
/// Base of the tweens. Moves from `from` towards `to` (forward) or back (reverse) over duration
/// seconds of scaled time while enabled, and raises onFinished when it reaches either end.
/// </summary>
public abstract class Tweener : MonoBehaviour
{
    public float duration = 1f;
    public CustomEvents onFinished;
    float factor;
    int direction;

    public void PlayForward()
    {
        direction = 1;
    }

    public void PlayReverse()
    {
        direction = -1;
    }

    public void ResetAndPlay()
    {
        factor = 0f;
        Sample(0f);
        PlayForward();
    }

    void Update()
    {
        if (direction == 0)
            return;
        factor = Mathf.Clamp01(factor + direction * Time.deltaTime / duration);
        Sample(factor);
        if (factor == 0f || factor == 1f)
        {
            direction = 0;
            onFinished.Invoke();
        }
    }

    protected abstract void Sample(float factor);
}
