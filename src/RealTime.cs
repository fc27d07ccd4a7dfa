using UnityEngine;

public class RealTime : MonoBehaviour {
   
    /// <summary>
    /// Ignores Time.timeScale, so it keeps advancing during slow-motion or pause.
    /// </summary>
    public static float time
    {
             get{return Time.unscaledTime;} //RealTime.time will return the unscaled time.
    }

    public static float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
