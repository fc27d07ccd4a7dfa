/*
 * BaseMenu subclass that keeps the base frame update but replaces back-button handling with a log
 * message.
 */
using UnityEngine;
using UnityEngine.UI;

public class DummyScene : BaseMenu
{
    public override void Update()
    {
        base.Update();
    }
    public override void OnBackBtnPress()
    {
        Debug.Log("Custom Back Button Implementation");
    }
}
