/*
 * Ties an object's AudioSource to whether it is visible. Audio is switched off when the object
 * becomes invisible and started when it becomes visible, if sound is enabled. While the object is
 * visible, audio stops whenever GameManager's isSound is false.
 */
using UnityEngine;

public class SoundPlay : MonoBehaviour
{

    private bool visible = false;
 

    void Update()
    {
        if (visible )
        {
            if (!Singleton<GameManager>.Instance.isSound)
            {
                GetComponent<AudioSource>().enabled = false;
                GetComponent<AudioSource>().Stop();
               
            }
        }
    }

    void OnBecameInvisible()
    {
        visible = false;
        GetComponent<AudioSource>().enabled = false;

    }
    void OnBecameVisible()
    {
        // A Sound key that was never saved reads as 0, and 0 counts as sound on.
        visible = true;
        // With sound on the object's audio is enabled and played; otherwise it stays off.
        if (PlayerPrefs.GetInt("Sound") == 0 && Singleton<GameManager>.Instance.isSound)
        {
            GetComponent<AudioSource>().enabled = true;
            GetComponent<AudioSource>().Play();
        }
        else
            GetComponent<AudioSource>().enabled = false;
    }
}
