using UnityEngine;

public class Gameplay : BaseMenu {

    public void Play()
    {
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.SelectionScene);
    }

    /// <summary>
    /// The target argument must not be null, because its name is read.
    /// </summary>
    public void OnFinishedTest(string message, int number, GameObject target)
    {
        Debug.Log(message + " and " + number);
        Debug.Log(target.name);
    }
}
