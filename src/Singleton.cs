using UnityEngine;

/// <summary>
/// Base of the one-of-a-kind managers. Instance is found lazily among the live objects, the same
/// way AdManager.Instance is, and searched again once the found object is destroyed.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;
    public static T Instance
    {
        get
        {
            if (!instance)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
