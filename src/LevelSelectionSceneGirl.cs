/*
 * Runs the girl's level-select screen, with the same flow as the boy's screen but reading and
 * writing the Girl-suffixed PlayerPrefs keys and pushing the CircularWorldGirl state. Start shows
 * the key balance, locks all level buttons and then unlocks a leading run of them from girlLevel,
 * the balance and the per-level paid flags. The int counter is the strip's page index, shared by
 * Start and the next and back handlers, and each step plays one TweenPosition on the level object.
 * The level handlers charge a one-time key cost, store the chosen level and save before changing
 * menu. A completed rewarded video adds five keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionSceneGirl : BaseMenu {

    /// <summary>
    /// Page index from 0 to 3. Page n is reached by playing TweenPosition n-1 forward and left by
    /// reversing it.
    /// </summary>
    int counter = 0;
    /// <summary>
    /// Paging reads TweenPosition components by index 0 to 2, so at least three must be attached,
    /// in the order GetComponents returns them.
    /// </summary>
    public GameObject level;
    /// <summary>
    /// Hidden on page 3, while the back button is hidden on page 0.
    /// </summary>
    public GameObject buttonNext;
    public GameObject buttonback;

    /// <summary>
    /// Every element needs a SpriteButton and a child named "lock". Start reaches index 5 when
    /// girlLevel is 6.
    /// </summary>
    public GameObject[] buttonLevel;

    /// <summary>
    /// Shows the KeyCountGirl balance, rewritten after each charge or reward.
    /// </summary>
    public Text girlScore;

    /// <summary>
    /// Closed when a rewarded video completes.
    /// </summary>
    public GameObject watchVideoPopUp;

    // Use this for initialization
    void Start () {
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Screen : CharacterSelectionGirlScreen : Shown");
		// All sound is stopped before background track 0 starts, so nothing from the previous
		// screen keeps playing.
		Singleton<SoundManager>.Instance.StopBgs();
		Singleton<SoundManager>.Instance.StopOneShot();
		Singleton<SoundManager>.Instance.StopOneShotLooper();
		Singleton<SoundManager>.Instance.PlayBackGround (0);

        // A key never written reads as 0, so a new save shows 0 keys.
        girlScore.text = "" + PlayerPrefs.GetInt("KeyCountGirl");

        // Locking everything first lets the branches below only enable buttons; anything they skip
        // stays locked.
        for (int i = 0; i < buttonLevel.Length; i++)
        {
            buttonLevel[i].GetComponent<SpriteButton>().enabled = false;
        }

        // Only the branch for the saved girlLevel runs. Level n opens buttons 0 to n-1 when
        // KeyCountGirl meets that level's threshold or its paid flag is 1. Any other level value,
        // or a failed test, leaves every button locked. Example: girlLevel 2 with 30 keys opens
        // buttons 0 and 1.
        if (PlayerPrefs.GetInt("girlLevel") == 0)
        {

        }
        else if (PlayerPrefs.GetInt("girlLevel") == 1)
        {
            // The 25 cost and clickCountOneGirl flag are the ones OnLevelTwoClick charges and
            // sets. Each later threshold mirrors one click handler's charge in the same way.
            if ((PlayerPrefs.GetInt("KeyCountGirl") >= 25) || (PlayerPrefs.GetInt("clickCountOneGirl") == 1))
            {
                buttonLevel[0].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[0].transform.Find("lock").gameObject.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("girlLevel") == 2)
        {
            if ((PlayerPrefs.GetInt("KeyCountGirl") >= 30) || (PlayerPrefs.GetInt("clickCountTwoGirl") == 1))
            {
                buttonLevel[0].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[0].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[1].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[1].transform.Find("lock").gameObject.SetActive(false);
                // Counter 0 plus one OnNextButtonPress call lands the strip on page 1 and plays
                // the button sound at load.
                counter = 0;
                OnNextButtonPress();
            }
        }
        else if (PlayerPrefs.GetInt("girlLevel") == 3)
        {
            if ((PlayerPrefs.GetInt("KeyCountGirl") >= 35) || (PlayerPrefs.GetInt("clickCountThreeGirl") == 1))
            {
                buttonLevel[0].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[0].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[1].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[1].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[2].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[2].transform.Find("lock").gameObject.SetActive(false);
                counter = 0;
                OnNextButtonPress();
            }
        }
        else if (PlayerPrefs.GetInt("girlLevel") == 4)
        {
            if ((PlayerPrefs.GetInt("KeyCountGirl") >= 40) || (PlayerPrefs.GetInt("clickCountFourGirl") == 1))
            {
                buttonLevel[0].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[0].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[1].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[1].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[2].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[2].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[3].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[3].transform.Find("lock").gameObject.SetActive(false);
                // Here the next call plays tween 1 only and the strip ends on page 2.
                counter = 1;
                OnNextButtonPress();
            }
        }
        else if (PlayerPrefs.GetInt("girlLevel") == 5)
        {
            if ((PlayerPrefs.GetInt("KeyCountGirl") >= 45) || (PlayerPrefs.GetInt("clickCountFiveGirl") == 1))
            {
                buttonLevel[0].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[0].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[1].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[1].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[2].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[2].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[3].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[3].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[4].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[4].transform.Find("lock").gameObject.SetActive(false);
                counter = 1;
                OnNextButtonPress();
            }
        }
        else if (PlayerPrefs.GetInt("girlLevel") == 6)
        {
            if ((PlayerPrefs.GetInt("KeyCountGirl") >= 60) || (PlayerPrefs.GetInt("clickCountSixGirl") == 1))
            {
                buttonLevel[0].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[0].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[1].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[1].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[2].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[2].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[3].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[3].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[4].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[4].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[5].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[5].transform.Find("lock").gameObject.SetActive(false);
                // The strip ends on page 3, and the next button is hidden by that call.
                counter = 2;
                OnNextButtonPress();
            }
        }

    }

    // Update is called once per frame
    void Update () {

    }

    public void OnNextButtonPress(){
        // From counter c (0 to 2), plays tween c forward and sets counter to c+1. On page 3 only
        // the sound plays.
        if(counter == 0){
            
            counter = 1;
            level.GetComponents<TweenPosition>()[0].PlayForward();
            buttonback.SetActive(true);
            
        }

        else if(counter == 1){
			
            counter = 2;
            level.GetComponents<TweenPosition>()[1].PlayForward();
            buttonback.SetActive(true);
            
        }

        else if(counter == 2){
			
            counter = 3;
            level.GetComponents<TweenPosition>()[2].PlayForward();
            buttonback.SetActive(true);
            // Last page reached, so forward paging is blocked.
            buttonNext.SetActive(false);
            
        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);

    }

    public void OnBackButtonPress(){

        // Reverse of OnNextButtonPress: from counter c (1 to 3), reverses tween c-1 and sets
        // counter to c-1. At page 0 only the sound plays.
        if(counter == 1){
			
            counter = 0;
            level.GetComponents<TweenPosition>()[0].PlayReverse();
            // First page reached, so back paging is blocked.
            buttonback.SetActive(false);
            
        }

        else if(counter == 2){
			
            counter = 1;
            level.GetComponents<TweenPosition>()[1].PlayReverse();
            
        }

        else if(counter == 3){
			
            counter = 2;
            level.GetComponents<TweenPosition>()[2].PlayReverse();
            // Off the last page, so forward paging is available again.
            buttonNext.SetActive(true);
            
        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
    }

    public void OnLevelOneClick(){
        Debug.Log("One click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        // Level 1 is free, so there is no paid flag to test.
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorldGirl);
    }

    public void OnLevelTwoClick(){
        Debug.Log("Two click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        // Charges 25 keys only while the flag is 0, then sets it so later entries are free. The
        // balance is not checked against the cost here. Example: 40 keys becomes 15 on the first
        // click.
        if (PlayerPrefs.GetInt("clickCountOneGirl") == 0)
        {
            PlayerPrefs.SetInt("clickCountOneGirl", 1);
            PlayerPrefs.SetInt("KeyCountGirl", PlayerPrefs.GetInt("KeyCountGirl") - 25);
            girlScore.text = "" + PlayerPrefs.GetInt("KeyCountGirl");
        }
        PlayerPrefs.SetInt("Level", 2);
        // The flag, the balance and the level are all written to disk before the state change.
        PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorldGirl);
    }

    public void OnLevelThreeClick(){
        Debug.Log("Three click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);

        // One-time charge of 30, matching the girlLevel 2 threshold.
        if (PlayerPrefs.GetInt("clickCountTwoGirl") == 0)
        {
            PlayerPrefs.SetInt("clickCountTwoGirl", 1);
            PlayerPrefs.SetInt("KeyCountGirl", PlayerPrefs.GetInt("KeyCountGirl") - 30);
            girlScore.text = "" + PlayerPrefs.GetInt("KeyCountGirl");
        }

        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorldGirl);
    }

    public void OnLevelFourClick(){
        Debug.Log("Four click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);

        // One-time charge of 35, matching the girlLevel 3 threshold.
        if (PlayerPrefs.GetInt("clickCountThreeGirl") == 0)
        {
            PlayerPrefs.SetInt("clickCountThreeGirl", 1);
            PlayerPrefs.SetInt("KeyCountGirl", PlayerPrefs.GetInt("KeyCountGirl") - 35);
            girlScore.text = "" + PlayerPrefs.GetInt("KeyCountGirl");
        }
        PlayerPrefs.SetInt("Level", 4);
        PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorldGirl);
    }

    public void OnLevelFiveClick(){
        Debug.Log("Five click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);

        // One-time charge of 40, matching the girlLevel 4 threshold.
        if (PlayerPrefs.GetInt("clickCountFourGirl") == 0)
        {
            PlayerPrefs.SetInt("clickCountFourGirl", 1);
            PlayerPrefs.SetInt("KeyCountGirl", PlayerPrefs.GetInt("KeyCountGirl") - 40);
            girlScore.text = "" + PlayerPrefs.GetInt("KeyCountGirl");
        }
        PlayerPrefs.SetInt("Level", 5);
        PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorldGirl);
    }

    public void OnLevelSixClick(){
        Debug.Log("Six click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        // One-time charge of 45, matching the girlLevel 5 threshold.
        if (PlayerPrefs.GetInt("clickCountFiveGirl") == 0)
        {
            PlayerPrefs.SetInt("clickCountFiveGirl", 1);
            PlayerPrefs.SetInt("KeyCountGirl", PlayerPrefs.GetInt("KeyCountGirl") - 45);
            girlScore.text = "" + PlayerPrefs.GetInt("KeyCountGirl");
        }
        PlayerPrefs.SetInt("Level", 6);
        PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorldGirl);
    }

    public void OnLevelSevenClick(){
        Debug.Log("Seven click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        //load level seven 	

        if (PlayerPrefs.GetInt("clickCountSixGirl") == 0)
        {
            // One-time charge of 60, matching the girlLevel 6 threshold.
            PlayerPrefs.SetInt("clickCountSixGirl", 1);
            PlayerPrefs.SetInt("KeyCountGirl", PlayerPrefs.GetInt("KeyCountGirl") - 60);
            girlScore.text = "" + PlayerPrefs.GetInt("KeyCountGirl");
        }
        PlayerPrefs.SetInt("Level", 7);
        PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorldGirl);
    }

    public void OnBackPress () {
		// Pops the menu stack to leave the screen, whereas OnBackButtonPress only moves the strip.
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
		Singleton<MenuManager>.Instance.PopMenu();
	}

    public void OnWatchVideoPress(){
        // Nothing happens without a ready rewarded ad; keys are added only by the completion
        // callback.
        if (AdManager.Instance.RewardedAvailable){
            AdManager.Instance.ShowRewardedVideoAd(OnRewardedVideoCompleted);
        }
    }

    private void OnRewardedVideoCompleted(){
        watchVideoPopUp.SetActive(false);
        // Adds five keys and saves them, for example 12 becomes 17. Locks are not recalculated
        // until Start runs again on the next load.
        PlayerPrefs.SetInt("KeyCountGirl", (PlayerPrefs.GetInt("KeyCountGirl") + 5));
        PlayerPrefs.Save();
        girlScore.text = "" + PlayerPrefs.GetInt("KeyCountGirl");
    }









}
