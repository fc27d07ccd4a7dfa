using UnityEngine;

/// <summary>
/// Base of the menu screens: the device back key calls OnBackBtnPress, which pops the menu unless
/// a screen overrides it.
/// </summary>
public class BaseMenu : MonoBehaviour
{
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtnPress();
        }
    }

    public virtual void OnBackBtnPress()
    {
        Singleton<MenuManager>.Instance.PopMenu();
    }
}
