/*
 * Runs the character selection screen: it resets the audio to background track 1, shows two saved
 * key counts, and stores the chosen "Gender" (0 male, 1 female) before pushing the matching level
 * selection menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelectionScene : BaseMenu
{
    public Text girlScore;
    public Text guyScore;
    // Start is called before the first frame update
    void Start()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Screen : CharacterSelectionScreen : Shown");
        Singleton<SoundManager>.Instance.StopBgs();
        Singleton<SoundManager>.Instance.StopOneShot();
        Singleton<SoundManager>.Instance.StopOneShotLooper();
        Singleton<SoundManager>.Instance.PlayBackGround(1);
        // GetInt yields 0 for a count never saved, and concatenating with an empty string turns
        // the number into text.
        girlScore.text = "" + PlayerPrefs.GetInt("KeyCountGirl");
        guyScore.text = "" + PlayerPrefs.GetInt("KeyCountBoy");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnMaleButtonClick()
    {
        PlayerPrefs.SetInt("Gender",0);
        // Saving before the menu change keeps the choice on disk even if the app quits on the next
        // screen.
        PlayerPrefs.Save();
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.LevelSelectionScene);
    }

    public void OnFemaleButtonClick()
    {
        PlayerPrefs.SetInt("Gender", 1);
        PlayerPrefs.Save();
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.LevelSelectionSceneGirl);
    }

    public void OnBackPress()
    {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        Singleton<MenuManager>.Instance.PopMenu();
    }
}
