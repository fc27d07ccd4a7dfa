/*
 * Runs the boy's level-select screen. Start reads saved progress from PlayerPrefs, unlocks a
 * leading run of level buttons and pages the level strip forward. The level handlers then spend
 * keys, record the chosen level and push the play state. The int counter is the strip's page
 * index, shared by Start, OnNextButtonPress and OnBackButtonPress, and each page step plays one
 * TweenPosition on the level object forward or in reverse. The key balance, the per-level paid
 * flags and the chosen level all live in PlayerPrefs, and each write is saved before a menu
 * change. A rewarded video adds five keys to the same balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScene : BaseMenu {

    /// <summary>
    /// Page index of the level strip, from 0 to 3. OnNextButtonPress raises it and
    /// OnBackButtonPress lowers it, and page n is reached by playing TweenPosition n-1 forward.
    /// </summary>
    int counter = 0;
    /// <summary>
    /// Must carry at least three TweenPosition components, read by index 0 to 2 in the order
    /// GetComponents returns them; paging throws if the needed index is missing.
    /// </summary>
    public GameObject level;
    /// <summary>
    /// The next button is hidden on the last page (counter 3), and the back button is hidden on the
    /// first page (counter 0).
    /// </summary>
    public GameObject buttonNext;
    public GameObject buttonback;

    /// <summary>
    /// Start needs as many elements as the saved level reaches, which is six at boyLevel 6. Each
    /// element needs a SpriteButton and a child named "lock", which is hidden on unlock.
    /// </summary>
    public GameObject[] buttonLevel;

    /// <summary>
    /// Shows the KeyCountBoy balance and is rewritten after every charge or reward.
    /// </summary>
    public Text guyScore;

    /// <summary>
    /// Hidden once a rewarded video completes.
    /// </summary>
    public GameObject watchVideoPopUp;

	// Use this for initialization
	void Start () {
		// Stops every running sound before starting background track 0, so audio from the previous
		// screen does not carry over.
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent ("Screen : LevelSelectionScreen : Shown");
		Singleton<SoundManager>.Instance.StopBgs();
		Singleton<SoundManager>.Instance.StopOneShot();
		Singleton<SoundManager>.Instance.StopOneShotLooper();
		Singleton<SoundManager>.Instance.PlayBackGround (0);

        // GetInt returns 0 for a key never written, so a fresh save shows 0 keys.
        guyScore.text = "" + PlayerPrefs.GetInt("KeyCountBoy");

        // Everything is locked first. The branches below only ever enable buttons, so any button
        // they skip stays disabled.
        for (int i = 0; i < buttonLevel.Length; i++)
        {
            buttonLevel[i].GetComponent<SpriteButton>().enabled = false;
        }

        // Only the branch matching the saved boyLevel runs. Level n unlocks buttons 0 to n-1 when
        // the balance reaches that level's threshold or its clickCount flag shows the level was
        // already paid. If no branch matches (0, negative or above 6) or the test fails, nothing
        // is unlocked. Example: boyLevel 3 with 20 keys but clickCountThreeBoy set to 1 unlocks
        // buttons 0, 1 and 2.
        if (PlayerPrefs.GetInt("boyLevel") == 0)
        {

        }
        else if (PlayerPrefs.GetInt("boyLevel") == 1)
        {
            // The 25 and clickCountOneBoy pair is the same cost and flag that OnLevelTwoClick
            // charges and sets. Each later threshold likewise mirrors one click handler's charge.
            if ((PlayerPrefs.GetInt("KeyCountBoy") >= 25) || (PlayerPrefs.GetInt("clickCountOneBoy") == 1))
            {
                buttonLevel[0].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[0].transform.Find("lock").gameObject.SetActive(false);
            }
        }
        else if (PlayerPrefs.GetInt("boyLevel") == 2)
        {
            Debug.Log("Am here ...");
            if ((PlayerPrefs.GetInt("KeyCountBoy") >= 30) || (PlayerPrefs.GetInt("clickCountTwoBoy") == 1))
            {
                Debug.Log("not working here ...");
                buttonLevel[0].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[0].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[1].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[1].transform.Find("lock").gameObject.SetActive(false);
                // Setting counter to 0 means the single OnNextButtonPress call moves the strip to
                // page 1. That call also plays the button sound during load.
                counter = 0;
                OnNextButtonPress();
            }
        }
        else if (PlayerPrefs.GetInt("boyLevel") == 3)
        {
            if ((PlayerPrefs.GetInt("KeyCountBoy") >= 35) || (PlayerPrefs.GetInt("clickCountThreeBoy") == 1))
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
        else if (PlayerPrefs.GetInt("boyLevel") == 4)
        {
            if ((PlayerPrefs.GetInt("KeyCountBoy") >= 40) || (PlayerPrefs.GetInt("clickCountFourBoy") == 1))
            {
                buttonLevel[0].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[0].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[1].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[1].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[2].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[2].transform.Find("lock").gameObject.SetActive(false);
                buttonLevel[3].GetComponent<SpriteButton>().enabled = true;
                buttonLevel[3].transform.Find("lock").gameObject.SetActive(false);
                // With counter 1, the next call plays only tween 1 and leaves the strip on page 2.
                counter = 1;
                OnNextButtonPress();
            }
        }
        else if (PlayerPrefs.GetInt("boyLevel") == 5)
        {
            if ((PlayerPrefs.GetInt("KeyCountBoy") >= 45) || (PlayerPrefs.GetInt("clickCountFiveBoy") == 1))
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
        else if (PlayerPrefs.GetInt("boyLevel") == 6)
        {
            if ((PlayerPrefs.GetInt("KeyCountBoy") >= 60) || (PlayerPrefs.GetInt("clickCountSixBoy") == 1))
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
                // With counter 2, the strip ends on page 3 and the next button is hidden.
                counter = 2;
                OnNextButtonPress();
            }
        }

    }

    // Update is called once per frame
    void Update () {

    }

    public void OnNextButtonPress(){
        // From counter c (0 to 2), plays tween c forward and sets counter to c+1. On page 3 no
        // branch matches, so a press only plays the sound.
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
            // Page 3 is the last, so further forward presses are blocked by hiding the button.
            buttonNext.SetActive(false);
            
        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);

    }

    public void OnBackButtonPress(){

        // Mirrors OnNextButtonPress: from counter c (1 to 3), reverses tween c-1 and sets counter
        // to c-1. At page 0 nothing moves.
        if(counter == 1){
			
            counter = 0;
            level.GetComponents<TweenPosition>()[0].PlayReverse();
            // Back on the first page, so there is nowhere further back to go.
            buttonback.SetActive(false);
            
        }

        else if(counter == 2){
			
            counter = 1;
            level.GetComponents<TweenPosition>()[1].PlayReverse();
            
        }

        else if(counter == 3){
			
            counter = 2;
            level.GetComponents<TweenPosition>()[2].PlayReverse();
            // Leaving the last page, so paging forward becomes possible again.
            buttonNext.SetActive(true);
            
        }
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);

    }

    public void OnLevelOneClick(){
        Debug.Log("One click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        // Level 1 has no cost, so no paid flag is checked or set.
        PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.Save();
        // The level number is saved before the scene change, so the CircularWorld state can read
        // it from the "Level" key.
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorld);
	}

    public void OnLevelTwoClick(){
        Debug.Log("Two click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        // The charge applies on the first entry only; the flag then stays 1 and later clicks go
        // straight to the level. The balance is not compared with the cost here. Example: 32 keys
        // becomes 7 on the first click and stays 7 after that.
        if (PlayerPrefs.GetInt("clickCountOneBoy") == 0)
        {
            PlayerPrefs.SetInt("clickCountOneBoy", 1);
            PlayerPrefs.SetInt("KeyCountBoy", PlayerPrefs.GetInt("KeyCountBoy") - 25);
            guyScore.text = "" + PlayerPrefs.GetInt("KeyCountBoy");
        }
		// Save flushes the flag and the reduced balance along with the level before the state
		// changes.
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorld);
    }

    public void OnLevelThreeClick(){
        Debug.Log("Three click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);

        // Same one-time charge with a cost of 30, matching Start's boyLevel 2 threshold.
        if (PlayerPrefs.GetInt("clickCountTwoBoy") == 0)
        {
            PlayerPrefs.SetInt("clickCountTwoBoy", 1);
            PlayerPrefs.SetInt("KeyCountBoy", PlayerPrefs.GetInt("KeyCountBoy") - 30);
            guyScore.text = "" + PlayerPrefs.GetInt("KeyCountBoy");
        }

        PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorld);
    }

    public void OnLevelFourClick(){
        Debug.Log("Four click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);

        // One-time charge of 35, matching the boyLevel 3 threshold.
        if (PlayerPrefs.GetInt("clickCountThreeBoy") == 0)
        {
            PlayerPrefs.SetInt("clickCountThreeBoy", 1);
            PlayerPrefs.SetInt("KeyCountBoy", PlayerPrefs.GetInt("KeyCountBoy") - 35);
            guyScore.text = "" + PlayerPrefs.GetInt("KeyCountBoy");
        }
        PlayerPrefs.SetInt("Level", 4);
		PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorld);
    }

    public void OnLevelFiveClick(){
        Debug.Log("Five click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);

        // One-time charge of 40, matching the boyLevel 4 threshold.
        if (PlayerPrefs.GetInt("clickCountFourBoy") == 0)
        {
            PlayerPrefs.SetInt("clickCountFourBoy", 1);
            PlayerPrefs.SetInt("KeyCountBoy", PlayerPrefs.GetInt("KeyCountBoy") - 40);
            guyScore.text = "" + PlayerPrefs.GetInt("KeyCountBoy");
        }
        PlayerPrefs.SetInt("Level", 5);
		PlayerPrefs.Save();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorld);
    }

    public void OnLevelSixClick(){
        Debug.Log("Six click");
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        // One-time charge of 45, matching the boyLevel 5 threshold.
        if (PlayerPrefs.GetInt("clickCountFiveBoy") == 0)
        {
            PlayerPrefs.SetInt("clickCountFiveBoy", 1);
            PlayerPrefs.SetInt("KeyCountBoy", PlayerPrefs.GetInt("KeyCountBoy") - 45);
            guyScore.text = "" + PlayerPrefs.GetInt("KeyCountBoy");
        }
        PlayerPrefs.SetInt("Level", 6);
		PlayerPrefs.Save();

        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorld);
    }

    public void OnLevelSevenClick(){
        Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
        //load level seven 	
        Debug.Log("Seven click");

        // One-time charge of 60, matching the boyLevel 6 threshold.
        if (PlayerPrefs.GetInt("clickCountSixBoy") == 0)
        {
            PlayerPrefs.SetInt("clickCountSixBoy", 1);
            PlayerPrefs.SetInt("KeyCountBoy", PlayerPrefs.GetInt("KeyCountBoy") - 60);
            guyScore.text = "" + PlayerPrefs.GetInt("KeyCountBoy");
        }

        PlayerPrefs.SetInt("Level", 7);
        PlayerPrefs.Save();

        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.CircularWorld);
    }

	/// <summary>
	/// Leaves the screen by popping the menu stack, unlike OnBackButtonPress, which only pages the
	/// strip.
	/// </summary>
	public void OnBackPress () {
		Singleton<SoundManager>.Instance.PlayOneShots(Singleton<SoundManager>.Instance.Button);
		Singleton<MenuManager>.Instance.PopMenu();
	}

    public void OnWatchVideoPress(){
        // Does nothing when no rewarded ad is ready; the keys are granted only through the
        // completion callback.
        if (AdManager.Instance.RewardedAvailable){
            AdManager.Instance.ShowRewardedVideoAd(OnRewardedVideoCompleted);
        }
    }

    private void OnRewardedVideoCompleted(){
        watchVideoPopUp.SetActive(false);
        // Adds five keys and saves them, for example 22 becomes 27. Start's unlock checks do not
        // run again, so buttons stay locked until the screen loads again.
        PlayerPrefs.SetInt("KeyCountBoy", (PlayerPrefs.GetInt("KeyCountBoy") + 5));
        PlayerPrefs.Save();
        guyScore.text = "" + PlayerPrefs.GetInt("KeyCountBoy");
    }









}
