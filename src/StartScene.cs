/*
 * Runs the start screen. Start stops SoundManager playback, plays background track 0, starts a
 * fish animation that repeats itself, and sets the music, sound and vibration sprites from
 * PlayerPrefs, where 0 or a missing key means on. The arrow and basket buttons play their tweens
 * forward or in reverse according to the isArrow and isBasket flags, and reversing the arrow group
 * also reverses the basket group. Popup handlers open one popup and close the others. Each
 * settings toggle flips its key between 0 and 1, saves it and swaps the sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

#region StartScene class
/// Summary:
/// <para>StartScene class is derived from BaseMenu and inherits it's properties and functionalities.</para>
/// </summary>
public class StartScene : BaseMenu {    

    /// <summary>
	/// <para>UI Gameobject</para>
    /// </summary>	
    public GameObject buttonLeft, buttonRight, buttonArrow;
    /// <summary>
    /// True when the next arrow press plays the side-button and arrow tweens forward; false when it
    /// plays them in reverse.
    /// </summary>
    public bool isArrow;
    public GameObject buttonRestore, buttonRemoveAds;
    /// <summary>
    /// True when the next basket press plays the restore and remove-ads scale tweens forward; false
    /// when it plays them in reverse.
    /// </summary>
    public bool isBasket;
    public GameObject settingPopUp;             ///< Setting Popup.
    public GameObject tutorialPopUp;            ///< Tutorial Popup.
    public GameObject watchVideoPopUp;          ///< Watch video Popup.
    public GameObject exitPopUp;                ///< Exit Popup.

    public Sprite musicButtonOn;                ///< Music button on
    public Sprite soundButtonOn;                ///< Sound button on
    public Sprite vibrationButtonOn;            ///< Vibration button on

    public Sprite musicButtonOff;               ///< Music button off
    public Sprite soundButtonOff;               ///< Sound button off
    public Sprite vibrationButtonOff;           ///< Vibration button off

    public GameObject buttonMusic;              ///< Music State Change Button
    public GameObject buttonSound;              ///< Sound State Change Button
    public GameObject buttonVibration;          ///< Vibration State Change Button

    /// <summary>
    /// Object whose SpriteAnimation FishAnimation resets and replays, so it must carry that
    /// component.
    /// </summary>
    public GameObject animation;
    /// <summary>
    /// <para>Call when the scene first initialize.</para>
    /// </summary>
    void Start () {
        // Logs the screen view, then calls the three SoundManager stop methods before
        // PlayBackGround(0).
        GameAnalytics.NewDesignEvent("Screen : StartScreen : Shown");
        Singleton<SoundManager>.Instance.StopBgs();
        Singleton<SoundManager>.Instance.StopOneShot();
		Singleton<SoundManager>.Instance.StopOneShotLooper();
		Singleton<SoundManager>.Instance.PlayBackGround(0);
        // The first fish animation plays two seconds after Start, and FishAnimation then keeps
        // rescheduling itself.
        Invoke("FishAnimation", 2);
        isArrow = true;
        isBasket = true;
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so on a first launch all
        // three buttons show their on sprites. OnButtonSettingPress repeats this sync.
        if(PlayerPrefs.GetInt("Sound") == 0)
        {
            buttonSound.GetComponent<Image>().sprite = soundButtonOn;
        }
        else
        {
            buttonSound.GetComponent<Image>().sprite = soundButtonOff;
        }
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            buttonMusic.GetComponent<Image>().sprite = musicButtonOn;
        }
        else
        {
            buttonMusic.GetComponent<Image>().sprite = musicButtonOff;
        }
        if (PlayerPrefs.GetInt("Vibration") == 0)
        {
            buttonVibration.GetComponent<Image>().sprite = vibrationButtonOn;
        }
        else
        {
            buttonVibration.GetComponent<Image>().sprite = vibrationButtonOff;
        }
    }

    /// <summary>
    /// <para>Replays the fish animation every two seconds.</para>
    /// </summary>
    public void FishAnimation() {
        // Any pending call is cancelled first, so calling this public method while a call is
        // scheduled still leaves one two-second loop rather than two.
        CancelInvoke("FishAnimation");      
        animation.GetComponent<SpriteAnimation>().ResetToBeginning();        
        animation.GetComponent<SpriteAnimation>().Play();
        Invoke("FishAnimation", 2);
    }

    /// <summary>
    /// <para>Call every frame.</para>
    /// </summary>
    void Update() {
      
    }

    /// <summary>
    /// isArrow makes presses alternate between the branches: from Start, the first press plays
    /// forward and the second plays in reverse.
    /// </summary>
    public void OnButtonArrowPress()
    {
        if(isArrow == true)
        {           
            buttonLeft.GetComponent<TweenPosition>().PlayForward();
            buttonRight.GetComponent<TweenPosition>().PlayForward();
            buttonArrow.GetComponent<TweenRotation>().PlayForward();
            isArrow = false;
        }
        else
        {
            buttonLeft.GetComponent<TweenPosition>().PlayReverse();
            buttonRight.GetComponent<TweenPosition>().PlayReverse();
            buttonArrow.GetComponent<TweenRotation>().PlayReverse();
            isArrow = true;

            // Forcing isBasket to false sends OnButtonBasketPress into its reverse branch.
            // Reversing the arrow group therefore always reverses the restore and remove-ads
            // tweens and leaves isBasket true, whatever its earlier state.
            isBasket = false;
            OnButtonBasketPress();
        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);

    }

    public void OnButtonBasketPress()
    {
        if(isBasket == true)
        {
            buttonRestore.GetComponent<TweenScale>().PlayForward();
            buttonRemoveAds.GetComponent<TweenScale>().PlayForward();
            isBasket = false;
        }
        else
        {
            buttonRestore.GetComponent<TweenScale>().PlayReverse();
            buttonRemoveAds.GetComponent<TweenScale>().PlayReverse();
            isBasket = true;
        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
    }

    /// Summary:
	/// <para>It will active setting pop up.</para>
	public void OnButtonSettingPress()
    {
        // Opening settings closes the other three popups and refreshes the toggle sprites in case
        // PlayerPrefs changed after Start.
        settingPopUp.SetActive(true);

        tutorialPopUp.SetActive(false);
        watchVideoPopUp.SetActive(false);
        exitPopUp.SetActive(false);

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            buttonSound.GetComponent<Image>().sprite = soundButtonOn;
        }
        else
        {
            buttonSound.GetComponent<Image>().sprite = soundButtonOff;
        }
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            buttonMusic.GetComponent<Image>().sprite = musicButtonOn;
        }
        else
        {
            buttonMusic.GetComponent<Image>().sprite = musicButtonOff;
        }
        if (PlayerPrefs.GetInt("Vibration") == 0)
        {
            buttonVibration.GetComponent<Image>().sprite = vibrationButtonOn;
        }
        else
        {
            buttonVibration.GetComponent<Image>().sprite = vibrationButtonOff;
        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
    }

    /// Summary:
	/// <para>It will active tutorial pop up.</para>
	public void OnTutorialButtonPress()
    {
        tutorialPopUp.SetActive(true);

        watchVideoPopUp.SetActive(false);
        settingPopUp.SetActive(false);
        exitPopUp.SetActive(false);
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
    }

    /// Summary:
	/// <para>Closes the watch video pop up and gives five keys.</para>
	public void OnWatchVideoPress()
    {
        watchVideoPopUp.SetActive(false);
        // A missing KeyCount reads as 0, so the first reward stores 5. Save writes PlayerPrefs to
        // disk at once.
        PlayerPrefs.SetInt("KeyCount", PlayerPrefs.GetInt("KeyCount") + 5);
        PlayerPrefs.Save();

    }

    /// Summary:
	/// <para>It will exit application on exit button press.</para>
	public void OnExitTickButtonPress()
    {
        // Application.Quit is ignored in the Editor, so this only closes built players.
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        Application.Quit();
    }

    /// Summary:
	/// <para>Change state to character selection.</para>
    public void OnPlayPress() {
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CharacterSelection);       
    }

    /// Summary:
	/// <para>It will toggle the saved sound setting.</para>
	public void OnSoundButtonClick() {
        // 0 or a missing key means on. On becomes 1 and shows the off sprite, while any other
        // stored value, such as 1 or 2, resets to 0 and shows the on sprite.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.Save();
            buttonSound.GetComponent<Image>().sprite = soundButtonOff;
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
            PlayerPrefs.Save();
            buttonSound.GetComponent<Image>().sprite = soundButtonOn;
        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
    }

    /// Summary:
	/// <para>It will toggle the saved music setting.</para>
	public void OnMusicButtonClick() {
        // This is the same 0-is-on toggle, applied to the Music key; nothing here starts or stops
        // music itself.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.Save();
            buttonMusic.GetComponent<Image>().sprite = musicButtonOff;
        }
        else
        {
            PlayerPrefs.SetInt("Music", 0);
            PlayerPrefs.Save();
            buttonMusic.GetComponent<Image>().sprite = musicButtonOn;
        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
    }

    /// Summary:
    /// <para>It will toggle the saved vibration setting.</para>
    public void OnVibrationButtonClick() {
        // This is the same toggle on the Vibration key, and the sprite follows the newly stored
        // value.
        if (PlayerPrefs.GetInt("Vibration") == 0)
        {
            PlayerPrefs.SetInt("Vibration", 1);
            PlayerPrefs.Save();
            buttonVibration.GetComponent<Image>().sprite = vibrationButtonOff;
        }
        else
        {
            PlayerPrefs.SetInt("Vibration", 0);
            PlayerPrefs.Save();
            buttonVibration.GetComponent<Image>().sprite = vibrationButtonOn;

        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
    }
    /// <summary>
    /// Closes all four popups, settings included, and plays the button sound without changing menu
    /// state.
    /// </summary>
    public void OnChracterSelectionClik()
    {
        tutorialPopUp.SetActive(false);
        watchVideoPopUp.SetActive(false);
        settingPopUp.SetActive(false);
        exitPopUp.SetActive(false);
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
    }
    public void buttonMoreGames()
    {
        // Application.OpenURL passes the link to the platform to open.
        Application.OpenURL("https://moregames.example/");
    }
}
#endregion
