using UnityEngine;

/// <summary>
/// Holds the menu states and the flags that one run shares between the scripts.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public enum GameState
    {
        StartScene,
        CharacterSelection,
        LevelSelectionScene,
        LevelSelectionSceneGirl,
        CircularWorld,
        CircularWorldGirl,
        SelectionScene,
        GamePlayScene
    }

    public bool isSound = true;
    public bool isSuperManMode;
    public bool isSuperMan;
    public bool isPause;
    public bool stopBoster;
    public bool isRevive;
    public float timeIncrement = 1f;
    public int restartCounter;

    /// <summary>
    /// The state of the menu on top of MenuManager's stack.
    /// </summary>
    public GameState Stack_Peek
    {
        get { return (GameState)MenuManager.Instance.Menus.Peek(); }
    }
}
