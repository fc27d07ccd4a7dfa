/*
 * Draws frames in turn on the object's Image: after Play, each Update shows frame (int)(elapsed *
 * framesPerSecond), so 0.25 s at 10 gives frame 2, and it stops once that index passes the last
 * frame. Play does not rewind; ResetToBeginning does.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays its frames once on the object's Image, at framesPerSecond of scaled time.
/// </summary>
public class SpriteAnimation : MonoBehaviour
{
    public Sprite[] frames;
    public float framesPerSecond = 10f;
    float elapsed;
    bool playing;

    public void ResetToBeginning()
    {
        playing = false;
        elapsed = 0f;
        GetComponent<Image>().sprite = frames[0];
    }

    public void Play()
    {
        playing = true;
    }

    void Update()
    {
        if (!playing)
            return;
        elapsed += Time.deltaTime;
        int frame = (int)(elapsed * framesPerSecond);
        if (frame >= frames.Length)
        {
            playing = false;
            return;
        }
        GetComponent<Image>().sprite = frames[frame];
    }
}
