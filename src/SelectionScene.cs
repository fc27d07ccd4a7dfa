/*
 * Selection screen that shows the ParticleManager's LevelCompleted object while it is open.
 * GoAhead, which pushes the gameplay state, and the back button, which pops this menu, both hide
 * that object again.
 */
using UnityEngine;

public class SelectionScene : BaseMenu
{
    public SpriteRenderer sp;
    void Start()
    {
        Singleton<ParticleManager>.Instance.LevelCompleted.SetActive(true);       
    }

 


    public void GoAhead()
    {
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.GamePlayScene);
        Singleton<ParticleManager>.Instance.LevelCompleted.SetActive(false); 
    }
    public void Delay()
    {
      
    }
    public override void OnBackBtnPress()
    {
        Singleton<MenuManager>.Instance.PopMenu();
        Singleton<ParticleManager>.Instance.LevelCompleted.SetActive(false);
    }
}
