using UnityEngine;

/// <summary>
/// The runner's script: the runner object and the level-failed popup that CircularWorld drives.
/// </summary>
public class isGround : MonoBehaviour
{
    public GameObject boy_runner;
    public GameObject levelFailedPopUp;

    public void AllCollisionTriggerOn()
    {
        foreach (BoxCollider2D collider in boy_runner.GetComponents<BoxCollider2D>())
        {
            collider.enabled = true;
        }
    }

    /// <summary>
    /// Every tween in the world stops where it is.
    /// </summary>
    public void PauseAllTweens()
    {
        foreach (Tweener tween in FindObjectsOfType<Tweener>())
        {
            tween.enabled = false;
        }
    }

    public void UnpauseAllTweens()
    {
        foreach (Tweener tween in FindObjectsOfType<Tweener>())
        {
            tween.enabled = true;
        }
    }

    public void LevelFailedEnable()
    {
        levelFailedPopUp.SetActive(true);
        SoundManager.Instance.PlayOneShots(SoundManager.Instance.failed);
    }
}
