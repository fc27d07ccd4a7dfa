using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps the stack of menu states in a NavigationManager and shows the state on top, so every
/// push or pop builds that screen afresh.
/// </summary>
public class MenuManager : Singleton<MenuManager>
{
    const string MenuStack = "Menus";
    readonly NavigationManager navigation = new NavigationManager();

    public Stack Menus
    {
        get { return navigation.navigationStacks[MenuStack]; }
    }

    void Awake()
    {
        navigation.navigationStacks.Add(MenuStack, new Stack());
    }

    public void PushMenu(GameManager.GameState state)
    {
        Menus.Push(state);
        ShowTop();
    }

    /// <summary>
    /// The first menu stays, as there would be nothing to show without it.
    /// </summary>
    public void PopMenu()
    {
        if (Menus.Count > 1)
        {
            Menus.Pop();
            ShowTop();
        }
    }

    /// <summary>
    /// Pops down to the state; when the stack does not hold it, it is left alone on the stack.
    /// </summary>
    public void PopMenuToState(GameManager.GameState state)
    {
        while (Menus.Count > 0 && !state.Equals(Menus.Peek()))
        {
            Menus.Pop();
        }
        if (Menus.Count == 0)
        {
            Menus.Push(state);
        }
        ShowTop();
    }

    void ShowTop()
    {
        GameManager.GameState top = (GameManager.GameState)Menus.Peek();
        navigation.SwitchSceneAndState(top.ToString(), top);
    }
}
