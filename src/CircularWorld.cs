/*
 * Runs the gameplay screen of a runner whose world and background layers rotate. Start resets the
 * shared GameManager flags, restores the sound and music button sprites from PlayerPrefs, picks
 * backgrounds and a monster for the stored level, and schedules that level's spawner. Each spawner
 * is a state machine keyed on spawnCount: it shows the next obstacle through ObsticalSpawn, stores
 * the next state, and re-Invokes itself, usually after 4 seconds. counter counts runs of state 1
 * and drives Time.timeScale, the head tweens and, on the fourth pass, a booster lock. While
 * GameManager.isSuperManMode is set, the spawner detours through state -1 and then
 * CharacterCollisionTrigerOn.
 */
using GameAnalyticsSDK;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Every timer in this class is an Invoke or CancelInvoke by method name string. Renaming a
/// scheduled method therefore breaks its schedule without a compile error. Invoke delays run on
/// scaled time, so a 4 second delay at timeScale 1.2 passes in about 3.33 real seconds, and no
/// delay elapses while timeScale is 0.
/// </summary>
public class CircularWorld : BaseMenu
{
	//Obstacle
	public int spawnCount;
	/// <summary>
	/// Obstacle pool reused each cycle. ObsticalSpawn needs each one to have a TweenRotation and a
	/// ground/crystal/flame child path. The counter-4 step also needs obsticalOne to have "door"
	/// and "sloww" children.
	/// </summary>
	public GameObject obsticalZero;
	public GameObject obsticalOne;
	public GameObject obsticalTwo;
	public GameObject obsticalThree;
	public GameObject obsticalFour;
	public GameObject obsticalFive;
	public GameObject obsticalSix;
	public GameObject obsticalSeven;
	public GameObject obsticalEight;
	public GameObject obsticalNine;
	public GameObject obsticalTen;
	public GameObject obsticalEleven;
	public GameObject obsticalTwelve;
	public GameObject obsticalThirteen;
	public GameObject obsticalFourteen;
	/// <summary>
	/// Spawned in state -1, right after tempObjectOne.
	/// </summary>
	public GameObject tempObject;
	/// <summary>
	/// Spawned at the moment superman mode ends, before the spawner switches to state -1.
	/// </summary>
	public GameObject tempObjectOne;
	//Player
	public Animator characterAnimator;
	public isGround isGroundScript;
	/// <summary>
	/// Accumulated z angle for bgParallaxOne. It grows without wrapping for as long as Update keeps
	/// adding to it.
	/// </summary>
	public Vector3 rotationEuler;
	public GameObject bgParallaxOne;
	public Vector3 rotationEulerTwo;
	public GameObject bgParallaxTwo;
	/// <summary>
	/// In the level spawners, this counts how many times state 1 has run, which is once per cycle.
	/// The generic ObsticalSpawner increments it at state 10 instead.
	/// </summary>
	public int counter;
	/// <summary>
	/// Counts spawner calls made while superman mode is on. Superman mode ends on the call that
	/// brings it to 2.
	/// </summary>
	public int superManCount;
	/// <summary>
	/// State to return to after the superman exit step.
	/// </summary>
	public int lastCount;
	public GameObject buttonJump;
	public GameObject buttonSlide;
	public GameObject buttonBooster;
	public Sprite disableButtonBoster;
	public Sprite enableButtonBoster;
	public GameObject head;
	public GameObject pausePopUp;
	/// <summary>
	/// Levels 1 to 4 use indices 0 to 3, and levels 5 to 7 draw Random.Range(0, 4), which gives 0
	/// to 3. The array therefore needs at least four entries.
	/// </summary>
	public GameObject[] Monster;
	/// <summary>
	/// Set in Start. Levels 5 to 7 also draw a new value each time state 1 runs.
	/// </summary>
	private int monsterNum;//Monster
	private int shownMonster;
	public GameObject rewardedVideoPopUp;
	public Text countDown;
	/// <summary>
	/// Value shown by the revive countdown. RewardedVideoPopUp sets it to 3, overriding the 5 set
	/// in Start.
	/// </summary>
	public int rewardCount;
	public Sprite musicButtonOn;
	public Sprite soundButtonOn;
	public Sprite musicButtonOff;
	public Sprite soundButtonOff;
	public GameObject buttonMusic;
	public GameObject buttonSound;
	public GameObject tutorial;
	public GameObject bg;
	public GameObject bgMiddle;
	/// <summary>
	/// Levels 2 to 7 read indices 0 to 5 of this array and of middleBgs, so both need six entries.
	/// Level 1 keeps the sprites already set on the scene objects.
	/// </summary>
	public Sprite[] bgs;
	public Sprite[] middleBgs;

	/// <summary>
	/// Scheduled 2.5 seconds into the obstacle step that closes a cycle. The monster stays for 7
	/// scaled seconds, so it is still visible across the next spawner call at 4 seconds.
	/// </summary>
	public void MonsterModeEnable()
	{
		// Drops any other pending call of this method, so one scheduling shows the monster once.
		CancelInvoke("MonsterModeEnable");
		SoundManager.Instance.PlayOneShootLooper(SoundManager.Instance.monsterTwo);
		// Tints both parallax layers. MonsterModeDisable plays the same tweens in reverse to undo
		// the tint.
		bgParallaxOne.GetComponent<TweenColor>().PlayForward();
		bgParallaxTwo.GetComponent<TweenColor>().PlayForward();
		// monsterNum must be a valid index into Monster. Disable hides the monster shown here, even
		// when the next loop has picked another monsterNum before it runs.
		shownMonster = monsterNum;
		Monster[monsterNum].SetActive(true);
		// With timeScale at 1.2, these 7 seconds end after about 5.83 real seconds.
		Invoke("MonsterModeDisable",7f);
	}

	public void MonsterModeDisable()
	{
		CancelInvoke("MonsterModeDisable");
		bgParallaxOne.GetComponent<TweenColor>().PlayReverse();
		bgParallaxTwo.GetComponent<TweenColor>().PlayReverse();
		Monster[shownMonster].SetActive(false);
		// Brings the background music back and stops the looping monster sound that
		// MonsterModeEnable started.
		SoundManager.Instance.BGOn();
		SoundManager.Instance.StopOneShotLooper();
	}

	/// <summary>
	/// Fades the tutorial overlay. Start schedules this 2 scaled seconds after the screen opens.
	/// </summary>
	public void tutorialDiappear()
	{
		tutorial.GetComponent<TweenColor>().PlayForward();
	}

	private void Start()
	{
		// Reports the screen to GameAnalytics, using the top of the GameManager stack in the event
		// name, and prints the same text to the console.
		GameAnalytics.NewDesignEvent("Screen : GameplayScreen " + GameManager.Instance.Stack_Peek +" : Shown");
		print("Screen : GameplayScreen " + GameManager.Instance.Stack_Peek + " : Shown");

		// Stops every sound left over from the previous screen before starting the running loop
		// and background track 3.
		SoundManager.Instance.StopBgs();
		SoundManager.Instance.StopOneShot();
		SoundManager.Instance.StopOneShotLooper();
		// PauseMenu clears this flag, and ResumeButtonPress sets it again.
		GameManager.Instance.isSound = true;
		SoundManager.Instance.PlayOneShots(SoundManager.Instance.running);//Sound
		SoundManager.Instance.PlayBackGround(3);
		Invoke("tutorialDiappear",2f);
		// Resets run state that GameManager shares across screens. Time.timeScale is global, so it
		// is set back to 1 here in case an earlier screen left it at another value.
		rewardCount = 5;
		superManCount = 0;
		GameManager.Instance.isSuperManMode = false;
		Time.timeScale = 1;
		counter = 0;
		spawnCount = 0;
		GameManager.Instance.timeIncrement = 1f;
		lastCount = 0;
		// Update rotates the backgrounds only while this flag is true, so setting it here starts
		// the rotation immediately.
		GameManager.Instance.isPause = true;
		// stopBoster stays true until the fourth pass of state 1 sets it to false.
		GameManager.Instance.stopBoster = true;
		GameManager.Instance.isRevive = false;
		// A missing key reads as 0, so sound and music show as on by default.
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			buttonSound.GetComponent<UnityEngine.UI.Image>().sprite =  soundButtonOn;
		}
		else
		{
			buttonSound.GetComponent<UnityEngine.UI.Image>().sprite = soundButtonOff;
		}
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			buttonMusic.GetComponent<UnityEngine.UI.Image>().sprite = musicButtonOn;
		}
		else
		{
			buttonMusic.GetComponent<UnityEngine.UI.Image>().sprite = musicButtonOff;
		}
		// Each of levels 1 to 7 starts its own spawner 0.4 seconds from now. A stored level
		// outside 1 to 7 schedules no spawner and leaves monsterNum at 0.
		if (PlayerPrefs.GetInt("Level") == 1)
		{
			Invoke("ObsticalSpawnerLevelOne", 0.4f);
			monsterNum = 0;
		}
		if (PlayerPrefs.GetInt("Level") == 2)
		{
			Invoke("ObsticalSpawnerLevelTwo", 0.4f);
			monsterNum = 1;
			bg.GetComponent<UnityEngine.UI.Image>().sprite = bgs[0];
			bgParallaxTwo.GetComponent<UnityEngine.UI.Image>().sprite = middleBgs[0];
		}
		if (PlayerPrefs.GetInt("Level") == 3)
		{
			Invoke("ObsticalSpawnerLevelThree", 0.4f);
			monsterNum = 2;
			bg.GetComponent<UnityEngine.UI.Image>().sprite = bgs[1];
			bgParallaxTwo.GetComponent<UnityEngine.UI.Image>().sprite = middleBgs[1];
		}
		if (PlayerPrefs.GetInt("Level") == 4)
		{
			Invoke("ObsticalSpawnerLevelFour", 0.4f);
			monsterNum = 3;
			bg.GetComponent<UnityEngine.UI.Image>().sprite = bgs[2];
			bgParallaxTwo.GetComponent<UnityEngine.UI.Image>().sprite = middleBgs[2];
		}
		if (PlayerPrefs.GetInt("Level") == 5)
		{
			// Levels 5 to 7 draw a random monster. Levels 1 to 4 use a fixed monster per level.
			monsterNum = Random.Range(0 , 4);
			Invoke("ObsticalSpawnerLevelFive", 0.4f);
			bg.GetComponent<UnityEngine.UI.Image>().sprite = bgs[3];
			bgParallaxTwo.GetComponent<UnityEngine.UI.Image>().sprite = middleBgs[3];
		}
		if(PlayerPrefs.GetInt("Level") == 6)
		{
			monsterNum = Random.Range(0,4);
			bg.GetComponent<UnityEngine.UI.Image>().sprite = bgs[4];
			bgParallaxTwo.GetComponent<UnityEngine.UI.Image>().sprite = middleBgs[4];
			Invoke("ObsticalSpawnerLevelSix", 0.4f);
		}
		if(PlayerPrefs.GetInt("Level") == 7)
		{
			monsterNum = Random.Range(0,4);
			bg.GetComponent<UnityEngine.UI.Image>().sprite = bgs[5];
			bgParallaxTwo.GetComponent<UnityEngine.UI.Image>().sprite = middleBgs[5];
				Invoke("ObsticalSpawnerLevelSeven", 0.4f);
		}
	}
	
	/// <summary>
	/// Spins the two background layers at different speeds to create a parallax effect.
	/// </summary>
	private void Update()
	{
		if (GameManager.Instance.isPause)
		{
			// Time.deltaTime scales with timeScale, so the rotation follows game speed and freezes
			// while paused. After 10 seconds at scale 1, layer one has turned 18 degrees and layer
			// two 38 degrees.
			rotationEuler += Vector3.forward * 1.8f * Time.deltaTime;
			bgParallaxOne.transform.rotation = Quaternion.Euler(rotationEuler);
			rotationEulerTwo += Vector3.forward * 3.8f * Time.deltaTime;
			bgParallaxTwo.transform.rotation = Quaternion.Euler(rotationEulerTwo);
		}
	}

	/// <summary>
	/// Generic spawner. Start does not schedule it. Starting from state 0 it runs 0, 1, 5, 6 and so
	/// on up to 14, then loops through 7 to 14. States 2 to 4 run only if spawnCount is set to them
	/// from elsewhere.
	/// </summary>
	public void ObsticalSpawner()
	{
		// Sets timeScale to 1 for every counter value except 2, which leaves the current scale
		// untouched.
		if (counter == 0)
		{
			Time.timeScale = 1;
		}
		else if (counter == 1)
		{
			Time.timeScale = 1;
		}
		else if (counter != 2)
		{
			Time.timeScale = 1;
		}
		// Clears any other pending call of this method so only the call scheduled below stays
		// queued.
		CancelInvoke("ObsticalSpawner");
		// The first step follows after only 0.22 seconds, so two obstacles appear almost together
		// at the start.
		if (spawnCount == 0)
		{
			spawnCount = 1;
			ObsticalSpawn(obsticalZero);
			Invoke("ObsticalSpawner",0.22f);
		}
		else if (spawnCount == 1)
		{
			spawnCount = 5;
			ObsticalSpawn(obsticalOne);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 2)
		{
			spawnCount = 3;
			ObsticalSpawn(obsticalTwo);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 3)
		{
			spawnCount = 4;
			ObsticalSpawn(obsticalThree);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 4)
		{
			spawnCount = 5;
			ObsticalSpawn(obsticalFour);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 5)
		{
			spawnCount = 6;
			ObsticalSpawn(obsticalFive);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 6)
		{
			spawnCount = 7;
			ObsticalSpawn(obsticalSix);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 7)
		{
			spawnCount = 8;
			ObsticalSpawn(obsticalSeven);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 8)
		{
			spawnCount = 9;
			ObsticalSpawn(obsticalEight);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 9)
		{
			spawnCount = 10;
			ObsticalSpawn(obsticalNine);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 10)
		{
			// In this spawner, counter advances each time the loop passes state 10.
			counter ++;
			spawnCount = 11;
			ObsticalSpawn(obsticalTen);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 11)
		{
			spawnCount = 12;
			ObsticalSpawn(obsticalEleven);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 12)
		{
			spawnCount = 13;
			ObsticalSpawn(obsticalTwelve);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 13)
		{
			spawnCount = 14;
			ObsticalSpawn(obsticalThirteen);
			Invoke("ObsticalSpawner", 4f);
		}
		else if (spawnCount == 14)
		{
			// Returns to state 7 rather than 0, so obstacles seven to fourteen repeat
			// indefinitely.
			spawnCount = 7;
			ObsticalSpawn(obsticalFourteen);
			Invoke("ObsticalSpawner", 4f);
		}
	}

	/// <summary>
	/// Level one cycle: 0, 1, 2, 3, 4, 5, then back to 1. State 5 spawns obsticalTwo again and
	/// schedules the monster.
	/// </summary>
	public void ObsticalSpawnerLevelOne()
	{
		// Removes any other pending call of this method. The superman exit path below can queue
		// this method twice in a single call.
		CancelInvoke("ObsticalSpawnerLevelOne");
		
		// Speed is chosen from counter before state 1 increments it. Example: a state-1 call with
		// counter at 1 sets speed 1.0 and raises counter to 2. The next call, at state 2, then
		// sets 1.1. From counter 3 on, the stored timeIncrement is reapplied. In this level,
		// counter 0 sets 1.0 even while superman mode is on.
		if (counter == 0 || (counter == 1 && !GameManager.Instance.isSuperManMode))
		{
			GameManager.Instance.timeIncrement = 1f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 2 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.1f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if(counter > 2 && !GameManager.Instance.isSuperManMode)
		{
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		// Diagnostic logging of the superman and cycle counters.
		Debug.Log("superManCount : " + superManCount);
		Debug.Log("counter : " + counter);
		// While superman mode is on, the jump and slide buttons are hidden.
		// CharacterCollisionTrigerOn shows them again.
		if (GameManager.Instance.isSuperManMode)
		{
			buttonJump.SetActive(false);
			buttonSlide.SetActive(false);
			superManCount++;
			// The second call in superman mode ends it. The current state is saved, tempObjectOne
			// is spawned, and the state is set to -1. The state-1 check below runs in this same
			// call, so the -1 branch also executes now.
			if (superManCount == 2)
			{
				superManCount = 0;
				lastCount = spawnCount;
				spawnCount = -1;
				ObsticalSpawn(tempObjectOne);
				GameManager.Instance.isSuperManMode = false;
				Invoke("ObsticalSpawnerLevelOne", 4f);
			}
		}

		// State 0 chains into state 1 after only 0.05 seconds.
		if (spawnCount == 0)
		{
			spawnCount = 1;
			ObsticalSpawn(obsticalZero);
			Invoke("ObsticalSpawnerLevelOne", 0.05f);
		}
		else if (spawnCount == 1)
		{
			// Marks the start of a new cycle. counter reaches 1 on the first pass and grows by one
			// on each wrap back to state 1.
			counter++;
			if (counter == 1)
			{
				// Needs at least three TweenPosition components on head. Their order comes from
				// GetComponents.
				head.GetComponents<TweenPosition>()[0].ResetAndPlay();
			}
			if (counter == 2)
			{
				// The second and third head tweens start from wherever the head currently is, so
				// they continue smoothly from the previous tween.
				head.GetComponents<TweenPosition>()[1].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[1].ResetAndPlay();
			}
			// Fourth pass only. It turns on obsticalOne's door and slow parts, and locks the
			// booster by clearing stopBoster and disabling its button. Collisions are handed back
			// to CharacterCollisionTrigerOn 4 scaled seconds later.
			if (counter == 4)
			{
				obsticalOne.gameObject.transform.Find("door").gameObject.SetActive(true);//activate door
				obsticalOne.gameObject.transform.Find("sloww").gameObject.SetActive(true);//activate slow
				head.GetComponents<TweenPosition>()[2].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[2].ResetAndPlay();
				GameManager.Instance.stopBoster = false;
				buttonBooster.GetComponent<UnityEngine.UI.Image>().sprite = disableButtonBoster;
				buttonBooster.GetComponent<SpriteButton>().enabled = false;
				Invoke("CharacterCollisionTrigerOn", 4f);
				// With raycastTarget off, the jump button stays visible but UI raycasts no longer
				// reach it.
				buttonJump.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
			}
			spawnCount = 2;
			ObsticalSpawn(obsticalOne);
			Invoke("ObsticalSpawnerLevelOne", 4f);
		}
		else if (spawnCount == 2)
		{
			spawnCount = 3;
			ObsticalSpawn(obsticalTwo);
			Invoke("ObsticalSpawnerLevelOne", 4f);
		}
		else if (spawnCount == 3)
		{
			spawnCount = 4;
			ObsticalSpawn(obsticalThree);
			Invoke("ObsticalSpawnerLevelOne", 4f);
		}
		else if (spawnCount == 4)
		{
			spawnCount = 5;
			ObsticalSpawn(obsticalFour);
			Invoke("ObsticalSpawnerLevelOne", 4f);
		}
		else if (spawnCount == 5)
		{
			// Closes the cycle by going back to state 1. The monster appears 2.5 seconds into this
			// 4-second step.
			spawnCount = 1;
			ObsticalSpawn(obsticalTwo);
			Invoke("ObsticalSpawnerLevelOne", 4f);
			Invoke("MonsterModeEnable",2.5f);
		}
		else if (spawnCount == -1)
		{
			// Superman exit step. It resumes the state saved in lastCount and spawns tempObject.
			spawnCount = lastCount;
			ObsticalSpawn(tempObject);
			// Collision triggers return at 4.5 seconds, half a second after the next obstacle is
			// scheduled at 4 seconds.
			Invoke("CharacterCollisionTrigerOn", 4.5f);
			Invoke("ObsticalSpawnerLevelOne", 4f);
		}
		
	}

	/// <summary>
	/// Ends a collision-free phase. It restores collision triggers through isGroundScript, hides
	/// the "Flying" child of boy_runner, shows the jump and slide buttons, and restarts the running
	/// sound. It then reapplies the level speed from timeIncrement.
	/// </summary>
	public void CharacterCollisionTrigerOn()
	{
		CancelInvoke("CharacterCollisionTrigerOn");
		isGroundScript.AllCollisionTriggerOn();
		// Transform.Find returns null if there is no "Flying" child, which would make this line
		// throw.
		isGroundScript.boy_runner.transform.Find("Flying").gameObject.SetActive(false);//deactivate particle
		buttonJump.SetActive(true);
		buttonSlide.SetActive(true);
		// This sets isSuperMan, a different GameManager flag from the isSuperManMode flag the
		// spawners read.
		GameManager.Instance.isSuperMan = true;
		SoundManager.Instance.PlayOneShots(SoundManager.Instance.running);//Sound
		Time.timeScale = GameManager.Instance.timeIncrement;
	}

	/// <summary>
	/// Level two cycle: 0, 1 to 6, then back to 1. State 6 spawns obsticalSix and schedules the
	/// monster.
	/// </summary>
	public void ObsticalSpawnerLevelTwo()
	{
		// Speed is 1.1 for counter 0 and 1, 1.2 for counter 2, and after that timeIncrement is
		// reapplied.
		if (counter == 0 || (counter == 1 && !GameManager.Instance.isSuperManMode))
		{
			GameManager.Instance.timeIncrement = 1.1f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 2 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.2f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter > 2 && !GameManager.Instance.isSuperManMode)
		{
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		// Placed after the speed setup. It still runs before anything in this call schedules this
		// method again.
		CancelInvoke("ObsticalSpawnerLevelTwo");
		Debug.Log("superManCount : " + superManCount);
		Debug.Log("counter : " + counter);
		if (GameManager.Instance.isSuperManMode)
		{
			buttonJump.SetActive(false);
			buttonSlide.SetActive(false);
			superManCount++;
			// This level and level one save the raw state as lastCount. Levels four to seven remap
			// states 9 and 10.
			if (superManCount == 2)
			{
				superManCount = 0;
				lastCount = spawnCount;
				spawnCount = -1;
				ObsticalSpawn(tempObjectOne);
				GameManager.Instance.isSuperManMode = false;
				Invoke("ObsticalSpawnerLevelTwo", 4f);
			}
		}

		if (spawnCount == 0)
		{
			spawnCount = 1;
			ObsticalSpawn(obsticalZero);
			Invoke("ObsticalSpawnerLevelTwo", 0.05f);
		}
		else if (spawnCount == 1)
		{
			counter++;
			if (counter == 1)
			{
				head.GetComponents<TweenPosition>()[0].ResetAndPlay();
			}
			if (counter == 2)
			{
				head.GetComponents<TweenPosition>()[1].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[1].ResetAndPlay();
			}
			if (counter == 4)
			{
				obsticalOne.gameObject.transform.Find("door").gameObject.SetActive(true);//activate door
				obsticalOne.gameObject.transform.Find("sloww").gameObject.SetActive(true);//activate slow
				head.GetComponents<TweenPosition>()[2].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[2].ResetAndPlay();
				GameManager.Instance.stopBoster = false;
				buttonBooster.GetComponent<UnityEngine.UI.Image>().sprite = disableButtonBoster;
				buttonBooster.GetComponent<SpriteButton>().enabled = false;
				Invoke("CharacterCollisionTrigerOn", 4f);
				buttonJump.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
			}
			spawnCount = 2;
			ObsticalSpawn(obsticalOne);
			Invoke("ObsticalSpawnerLevelTwo", 4f);
		}
		else if (spawnCount == 2)
		{
			spawnCount = 3;
			ObsticalSpawn(obsticalTwo);
			Invoke("ObsticalSpawnerLevelTwo", 4f);
		}
		else if (spawnCount == 3)
		{
			spawnCount = 4;
			ObsticalSpawn(obsticalThree);
			Invoke("ObsticalSpawnerLevelTwo", 4f);
		}
		else if (spawnCount == 4)
		{
			spawnCount = 5;
			ObsticalSpawn(obsticalFour);
			Invoke("ObsticalSpawnerLevelTwo", 4f);
		}
		else if (spawnCount == 5)
		{
			spawnCount = 6;
			ObsticalSpawn(obsticalFive);
			Invoke("ObsticalSpawnerLevelTwo", 4f);
		}
		else if (spawnCount == 6)
		{
			// Wraps to state 1. The monster shows 2.5 seconds into the obsticalSix step.
			spawnCount = 1;
			ObsticalSpawn(obsticalSix);
			Invoke("ObsticalSpawnerLevelTwo", 4f);
			Invoke("MonsterModeEnable", 2.5f);
		}
		else if (spawnCount == -1)
		{
			spawnCount = lastCount;
			ObsticalSpawn(tempObject);
			Invoke("CharacterCollisionTrigerOn", 4.5f);
			Invoke("ObsticalSpawnerLevelTwo", 4f);
		}
	}

	/// <summary>
	/// Level three cycle: 0, 1 to 7, then back to 1, with the monster during the obsticalSeven
	/// step.
	/// </summary>
	public void ObsticalSpawnerLevelThree()
	{
		// Speed rises 1.1, 1.2, 1.3 for counter 0, 1 and 2. Unlike levels one and two, counter 0
		// is skipped while superman mode is on.
		if (counter == 0 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.1f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 1 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.2f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 2 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.3f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter > 2 && !GameManager.Instance.isSuperManMode)
		{
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		CancelInvoke("ObsticalSpawnerLevelThree");
		Debug.Log("superManCount : " + superManCount);
		Debug.Log("counter : " + counter);
		if (GameManager.Instance.isSuperManMode)
		{
			buttonJump.SetActive(false);
			buttonSlide.SetActive(false);
			superManCount++;
			if (superManCount == 2)
			{
				superManCount = 0;
				lastCount = spawnCount;
				spawnCount = -1;
				ObsticalSpawn(tempObjectOne);
				GameManager.Instance.isSuperManMode = false;
				Invoke("ObsticalSpawnerLevelThree", 4f);
			}
		}

		if (spawnCount == 0)
		{
			spawnCount = 1;
			ObsticalSpawn(obsticalZero);
			Invoke("ObsticalSpawnerLevelThree", 0.05f);
		}
		else if (spawnCount == 1)
		{
			counter++;
			if (counter == 1)
			{
				head.GetComponents<TweenPosition>()[0].ResetAndPlay();
			}
			if (counter == 2)
			{
				head.GetComponents<TweenPosition>()[1].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[1].ResetAndPlay();
			}
			if (counter == 4)
			{
				obsticalOne.gameObject.transform.Find("door").gameObject.SetActive(true);//activate door
				obsticalOne.gameObject.transform.Find("sloww").gameObject.SetActive(true);//activate slow
				head.GetComponents<TweenPosition>()[2].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[2].ResetAndPlay();
				GameManager.Instance.stopBoster = false;
				buttonBooster.GetComponent<UnityEngine.UI.Image>().sprite = disableButtonBoster;
				buttonBooster.GetComponent<SpriteButton>().enabled = false;
				Invoke("CharacterCollisionTrigerOn", 4f);
				buttonJump.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
			}
			spawnCount = 2;
			ObsticalSpawn(obsticalOne);
			Invoke("ObsticalSpawnerLevelThree", 4f);
		}
		else if (spawnCount == 2)
		{
			spawnCount = 3;
			ObsticalSpawn(obsticalTwo);
			Invoke("ObsticalSpawnerLevelThree", 4f);
		}
		else if (spawnCount == 3)
		{
			spawnCount = 4;
			ObsticalSpawn(obsticalThree);
			Invoke("ObsticalSpawnerLevelThree", 4f);
		}
		else if (spawnCount == 4)
		{
			spawnCount = 5;
			ObsticalSpawn(obsticalFour);
			Invoke("ObsticalSpawnerLevelThree", 4f);
		}
		else if (spawnCount == 5)
		{
			spawnCount = 6;
			ObsticalSpawn(obsticalFive);
			Invoke("ObsticalSpawnerLevelThree", 4f);
		}
		else if (spawnCount == 6)
		{
			spawnCount = 7;
			ObsticalSpawn(obsticalSix);
			Invoke("ObsticalSpawnerLevelThree", 4f);
		}
		else if (spawnCount == 7)
		{
			// Wraps to state 1 and schedules the monster 2.5 seconds into this step.
			spawnCount = 1;
			ObsticalSpawn(obsticalSeven);
			Invoke("ObsticalSpawnerLevelThree", 4f);
			Invoke("MonsterModeEnable", 2.5f);
		}
		else if (spawnCount == -1)
		{
			spawnCount = lastCount;
			ObsticalSpawn(tempObject);
			Invoke("CharacterCollisionTrigerOn", 4.5f);
			Invoke("ObsticalSpawnerLevelThree", 4f);
		}
	}

	/// <summary>
	/// Level four cycle: 0, 1, 2, 5, 6, 7, 8, 9, 10, then back to 1. obsticalThree and obsticalFour
	/// are not used. The monster appears during the obsticalNine step.
	/// </summary>
	public void ObsticalSpawnerLevelFour()
	{
		// Speeds are 1.0, 1.2 and 1.3 for counter 0 to 2, skipped while superman mode is on.
		if (counter == 0 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 1 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.2f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 2 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.3f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter > 2 && !GameManager.Instance.isSuperManMode)
		{
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		CancelInvoke("ObsticalSpawnerLevelFour");
		Debug.Log("superManCount : " + superManCount);
		Debug.Log("counter : " + counter);
		if (GameManager.Instance.isSuperManMode)
		{
			buttonJump.SetActive(false);
			buttonSlide.SetActive(false);
			superManCount++;
			if (superManCount == 2)
			{
				superManCount = 0;
				// If superman mode ends at state 9 or 10, play resumes at state 1 instead. The
				// rest of that cycle, including the state-9 monster call, is skipped.
				if (spawnCount == 9 || spawnCount == 10)
				{
					lastCount = 1;
				}
				else
				{
					lastCount = spawnCount;
				}
				spawnCount = -1;
				ObsticalSpawn(tempObjectOne);
				GameManager.Instance.isSuperManMode = false;
				Invoke("ObsticalSpawnerLevelFour", 4f);
			}
		}

		if (spawnCount == 0)
		{
			spawnCount = 1;
			ObsticalSpawn(obsticalZero);
			Invoke("ObsticalSpawnerLevelFour", 0.05f);
		}
		else if (spawnCount == 1)
		{
			counter++;
			if (counter == 1)
			{
				head.GetComponents<TweenPosition>()[0].ResetAndPlay();
			}
			if (counter == 2)
			{
				head.GetComponents<TweenPosition>()[1].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[1].ResetAndPlay();
			}
			if (counter == 4)
			{
				obsticalOne.gameObject.transform.Find("door").gameObject.SetActive(true);//activate door
				obsticalOne.gameObject.transform.Find("sloww").gameObject.SetActive(true);//activate slow
				head.GetComponents<TweenPosition>()[2].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[2].ResetAndPlay();
				GameManager.Instance.stopBoster = false;
				buttonBooster.GetComponent<UnityEngine.UI.Image>().sprite = disableButtonBoster;
				buttonBooster.GetComponent<SpriteButton>().enabled = false;
				Invoke("CharacterCollisionTrigerOn", 4f);
				buttonJump.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
			}
			spawnCount = 2;
			ObsticalSpawn(obsticalOne);
			Invoke("ObsticalSpawnerLevelFour", 4f);
		}
		else if (spawnCount == 2)
		{
			// Skips from state 2 straight to state 5.
			spawnCount = 5;
			ObsticalSpawn(obsticalTwo);
			Invoke("ObsticalSpawnerLevelFour", 4f);
		}
		else if (spawnCount == 5)
		{
			spawnCount = 6;
			ObsticalSpawn(obsticalFive);
			Invoke("ObsticalSpawnerLevelFour", 4f);
		}
		else if (spawnCount == 6)
		{
			spawnCount = 7;
			ObsticalSpawn(obsticalSix);
			Invoke("ObsticalSpawnerLevelFour", 4f);
		}
		else if (spawnCount == 7)
		{
			spawnCount = 8;
			ObsticalSpawn(obsticalSeven);
			Invoke("ObsticalSpawnerLevelFour", 4f);
		}
		else if (spawnCount == 8)
		{
			spawnCount = 9;
			// This forces superman mode to end on the next call. Example: mode starts during the
			// state-8 call, where the count rises to 1. On the state-9 call it reaches 2,
			// lastCount becomes 1, and the -1 branch sends play back to state 1.
			if (GameManager.Instance.isSuperManMode)
			{
				superManCount = 1;
			}
			ObsticalSpawn(obsticalEight);
			Invoke("ObsticalSpawnerLevelFour", 4f);
		}
		else if (spawnCount == 9)
		{
			spawnCount = 10;

			if (GameManager.Instance.isSuperManMode)
			{
				superManCount = 1;
			}
			ObsticalSpawn(obsticalNine);

			Invoke("ObsticalSpawnerLevelFour", 4f);
			// The monster is scheduled only when state 9 runs outside a superman exit.
			Invoke("MonsterModeEnable", 2.5f);
		}
		else if (spawnCount == 10)
		{
			spawnCount = 1;
			if (GameManager.Instance.isSuperManMode)
			{
				superManCount = 1;
			}
			ObsticalSpawn(obsticalTen);
			Invoke("ObsticalSpawnerLevelFour", 4f);
		}
		else if (spawnCount == -1)
		{
			spawnCount = lastCount;
			ObsticalSpawn(tempObject);
			Invoke("CharacterCollisionTrigerOn", 4.5f);
			Invoke("ObsticalSpawnerLevelFour", 4f);
		}
	}

	/// <summary>
	/// Level five cycle: 0, 1, 5, 6, 4, 7, 3, 8, 9, 10, then back to 1. State 6 spawns obsticalFour
	/// and state 4 spawns obsticalSix.
	/// </summary>
	public void ObsticalSpawnerLevelFive()
	{
		// Speed values and the superman condition match level three.
		if (counter == 0 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.1f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 1 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.2f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 2 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.3f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter > 2 && !GameManager.Instance.isSuperManMode)
		{
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		CancelInvoke("ObsticalSpawnerLevelFive");
		Debug.Log("superManCount : " + superManCount);
		Debug.Log("counter : " + counter);
		if (GameManager.Instance.isSuperManMode)
		{
			buttonJump.SetActive(false);
			buttonSlide.SetActive(false);
			superManCount++;
			if (superManCount == 2)
			{
				superManCount = 0;
				// As in level four, an exit at state 9 or 10 resumes at state 1.
				if (spawnCount == 9 || spawnCount == 10)
				{
					lastCount = 1;
				}
				else
				{
					lastCount = spawnCount;
				}
				spawnCount = -1;
				ObsticalSpawn(tempObjectOne);
				GameManager.Instance.isSuperManMode = false;
				Invoke("ObsticalSpawnerLevelFive", 4f);
			}
		}

		if (spawnCount == 0)
		{
			spawnCount = 1;
			ObsticalSpawn(obsticalZero);
			Invoke("ObsticalSpawnerLevelFive", 0.05f);
		}
		else if (spawnCount == 1)
		{
			counter++;
			// A new monster is drawn each cycle, so the one shown can change between cycles.
			// MonsterModeDisable uses shownMonster so it hides the monster that was actually
			// shown.
			monsterNum = Random.Range(0, 4);
			if (counter == 1)
			{
				head.GetComponents<TweenPosition>()[0].ResetAndPlay();

			}
			if (counter == 2)
			{
				head.GetComponents<TweenPosition>()[1].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[1].ResetAndPlay();
			}
			if (counter == 4)
			{
				obsticalOne.gameObject.transform.Find("door").gameObject.SetActive(true);//activate door
				obsticalOne.gameObject.transform.Find("sloww").gameObject.SetActive(true);//activate slow
				head.GetComponents<TweenPosition>()[2].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[2].ResetAndPlay();
				GameManager.Instance.stopBoster = false;
				buttonBooster.GetComponent<UnityEngine.UI.Image>().sprite = disableButtonBoster;
				buttonBooster.GetComponent<SpriteButton>().enabled = false;
				Invoke("CharacterCollisionTrigerOn", 4f);
				buttonJump.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
			}
			// State 1 jumps to 5 here, so obsticalTwo is never used in this level.
			spawnCount = 5;
			ObsticalSpawn(obsticalOne);
			Invoke("ObsticalSpawnerLevelFive", 4f);
		}
		else if (spawnCount == 5)
		{
			spawnCount = 6;
			ObsticalSpawn(obsticalFive);
			Invoke("ObsticalSpawnerLevelFive", 4f);
		}
		else if (spawnCount == 6)
		{
			spawnCount = 4;
			ObsticalSpawn(obsticalFour);
			Invoke("ObsticalSpawnerLevelFive", 4f);
		}
		else if (spawnCount == 4)
		{
			spawnCount = 7;
			ObsticalSpawn(obsticalSix);
			Invoke("ObsticalSpawnerLevelFive", 4f);
		}
		else if (spawnCount == 7)
		{
			spawnCount = 3;
			ObsticalSpawn(obsticalSeven);
			Invoke("ObsticalSpawnerLevelFive", 4f);
		}
		else if (spawnCount == 3)
		{
			spawnCount = 8;
			ObsticalSpawn(obsticalThree);
			Invoke("ObsticalSpawnerLevelFive", 4f);
		}
		else if (spawnCount == 8)
		{
			spawnCount = 9;
			ObsticalSpawn(obsticalEight);
			Invoke("ObsticalSpawnerLevelFive", 4f);
		}
		else if (spawnCount == 9)
		{
			spawnCount = 10;

			// Same forced ending of superman mode as in level four's late states.
			if (GameManager.Instance.isSuperManMode)
			{
				superManCount = 1;
			}
			ObsticalSpawn(obsticalNine);
			Invoke("ObsticalSpawnerLevelFive", 4f);
			Invoke("MonsterModeEnable", 2.5f);
		}
		else if (spawnCount == 10)
		{
			spawnCount = 1;
			if (GameManager.Instance.isSuperManMode)
			{
				superManCount = 1;
			}
			ObsticalSpawn(obsticalTen);
			Invoke("ObsticalSpawnerLevelFive", 4f);
		}
		else if (spawnCount == -1)
		{
			spawnCount = lastCount;
			ObsticalSpawn(tempObject);
			Invoke("CharacterCollisionTrigerOn", 4.5f);
			Invoke("ObsticalSpawnerLevelFive", 4f);
		}
	}

	/// <summary>
	/// Level six cycle: 0, 1, 7, 3, 8, 9, 10, 11, 4, 5, 6, then back to 1. The monster appears
	/// during the obsticalFive step.
	/// </summary>
	public void ObsticalSpawnerLevelSix()
	{
		// Counter 0 and 1 both run at 1.2, and counter 2 runs at 1.3.
		if (counter == 0 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.2f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 1 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.2f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 2 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.3f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter > 2 && !GameManager.Instance.isSuperManMode)
		{
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		CancelInvoke("ObsticalSpawnerLevelSix");
		Debug.Log("superManCount : " + superManCount);
		Debug.Log("counter : " + counter);
		if (GameManager.Instance.isSuperManMode)
		{
			buttonJump.SetActive(false);
			buttonSlide.SetActive(false);
			superManCount++;
			if (superManCount == 2)
			{
				superManCount = 0;
				if (spawnCount == 9 || spawnCount == 10)
				{
					// An exit at state 9 or 10 resumes at state 11 rather than state 1, so the
					// cycle carries on with obsticalEleven.
					lastCount = 11;
				}
				else
				{
					lastCount = spawnCount;
				}
				spawnCount = -1;
				ObsticalSpawn(tempObjectOne);
				GameManager.Instance.isSuperManMode = false;
				Invoke("ObsticalSpawnerLevelSix", 4f);
			}
		}

		if (spawnCount == 0)
		{
			spawnCount = 1;
			ObsticalSpawn(obsticalZero);
			Invoke("ObsticalSpawnerLevelSix", 0.05f);
		}
		else if (spawnCount == 1)
		{
			counter++;
			monsterNum = Random.Range(0, 4);
			if (counter == 1)
			{
				head.GetComponents<TweenPosition>()[0].ResetAndPlay();

			}
			if (counter == 2)
			{
				head.GetComponents<TweenPosition>()[1].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[1].ResetAndPlay();
			}
			if (counter == 4)
			{
				obsticalOne.gameObject.transform.Find("door").gameObject.SetActive(true);//activate door
				obsticalOne.gameObject.transform.Find("sloww").gameObject.SetActive(true);//activate slow
				head.GetComponents<TweenPosition>()[2].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[2].ResetAndPlay();
				GameManager.Instance.stopBoster = false;
				buttonBooster.GetComponent<UnityEngine.UI.Image>().sprite = disableButtonBoster;
				buttonBooster.GetComponent<SpriteButton>().enabled = false;
				Invoke("CharacterCollisionTrigerOn", 4f);
				buttonJump.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
			}
			// State 1 goes straight to 7. obsticalTwo is not part of this level's cycle.
			spawnCount = 7;
			ObsticalSpawn(obsticalOne);
			Invoke("ObsticalSpawnerLevelSix", 4f);
		}
		else if (spawnCount == 7)
		{
			spawnCount = 3;
			ObsticalSpawn(obsticalSeven);
			Invoke("ObsticalSpawnerLevelSix", 4f);
		}
		else if (spawnCount == 3)
		{
			spawnCount = 8;
			ObsticalSpawn(obsticalThree);
			Invoke("ObsticalSpawnerLevelSix", 4f);
		}
		else if (spawnCount == 8)
		{
			spawnCount = 9;
			ObsticalSpawn(obsticalEight);
			Invoke("ObsticalSpawnerLevelSix", 4f);
		}
		else if (spawnCount == 9)
		{
			spawnCount = 10;
			if (GameManager.Instance.isSuperManMode)
			{
				superManCount = 1;
			}
			ObsticalSpawn(obsticalNine);
			Invoke("ObsticalSpawnerLevelSix", 4f);
		}
		else if (spawnCount == 10)
		{
			spawnCount = 11;
			if (GameManager.Instance.isSuperManMode)
			{
				superManCount = 1;
			}
			ObsticalSpawn(obsticalTen);
			Invoke("ObsticalSpawnerLevelSix", 4f);
		}
		else if (spawnCount == 11)
		{
			spawnCount = 4;
			ObsticalSpawn(obsticalEleven);
			Invoke("ObsticalSpawnerLevelSix", 4f);
		}
		else if (spawnCount == 4)
		{
			spawnCount = 5;
			ObsticalSpawn(obsticalFour);
			Invoke("ObsticalSpawnerLevelSix", 4f);
		}
		else if (spawnCount == 5)
		{
			spawnCount = 6;
			ObsticalSpawn(obsticalFive);
			Invoke("ObsticalSpawnerLevelSix", 4f);
			// Unlike the earlier levels, the monster is scheduled in the middle of the cycle
			// rather than in its closing step.
			Invoke("MonsterModeEnable", 2.5f);
		}
		else if (spawnCount == 6)
		{
			spawnCount = 1;
			ObsticalSpawn(obsticalSix);
			Invoke("ObsticalSpawnerLevelSix", 4f);
		}
		else if (spawnCount == -1)
		{
			spawnCount = lastCount;
			ObsticalSpawn(tempObject);
			Invoke("CharacterCollisionTrigerOn", 4.5f);
			Invoke("ObsticalSpawnerLevelSix", 4f);
		}
	}

	/// <summary>
	/// Level seven cycle: 0, 1, then 7 to 14, then back to 1. The monster appears during the
	/// obsticalTwelve step.
	/// </summary>
	public void ObsticalSpawnerLevelSeven()
	{
		// Speeds match level six.
		if (counter == 0 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.2f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 1 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.2f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter == 2 && !GameManager.Instance.isSuperManMode)
		{
			GameManager.Instance.timeIncrement = 1.3f;
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		else if (counter > 2 && !GameManager.Instance.isSuperManMode)
		{
			Time.timeScale = GameManager.Instance.timeIncrement;
		}
		CancelInvoke("ObsticalSpawnerLevelSeven");
		Debug.Log("superManCount : " + superManCount);
		Debug.Log("counter : " + counter);
		if (GameManager.Instance.isSuperManMode)
		{
			buttonJump.SetActive(false);
			buttonSlide.SetActive(false);
			superManCount++;
			if (superManCount == 2)
			{
				superManCount = 0;
				// An exit at state 9 or 10 continues at state 11, skipping the rest of the late
				// stretch.
				if (spawnCount == 9 || spawnCount == 10)
				{
					lastCount = 11;
				}
				else
				{
					lastCount = spawnCount;
				}
				spawnCount = -1;
				ObsticalSpawn(tempObjectOne);
				GameManager.Instance.isSuperManMode = false;
				Invoke("ObsticalSpawnerLevelSeven", 4f);
			}
		}

		if (spawnCount == 0)
		{
			spawnCount = 1;
			ObsticalSpawn(obsticalZero);
			Invoke("ObsticalSpawnerLevelSeven", 0.05f);
		}
		else if (spawnCount == 1)
		{
			counter++;
			monsterNum = Random.Range(0, 4);
			if (counter == 1)
			{
				head.GetComponents<TweenPosition>()[0].ResetAndPlay();

			}
			if (counter == 2)
			{
				head.GetComponents<TweenPosition>()[1].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[1].ResetAndPlay();
			}
			if (counter == 4)
			{
				obsticalOne.gameObject.transform.Find("door").gameObject.SetActive(true);//activate door
				obsticalOne.gameObject.transform.Find("sloww").gameObject.SetActive(true);//activate slow
				head.GetComponents<TweenPosition>()[2].from = head.transform.localPosition;
				head.GetComponents<TweenPosition>()[2].ResetAndPlay();
				GameManager.Instance.stopBoster = false;
				buttonBooster.GetComponent<UnityEngine.UI.Image>().sprite = disableButtonBoster;
				buttonBooster.GetComponent<SpriteButton>().enabled = false;
				Invoke("CharacterCollisionTrigerOn", 4f);
				buttonJump.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
			}
			spawnCount = 7;
			ObsticalSpawn(obsticalOne);
			Invoke("ObsticalSpawnerLevelSeven", 4f);
		}
		else if (spawnCount == 7)
		{
			spawnCount = 8;
			ObsticalSpawn(obsticalSeven);
			Invoke("ObsticalSpawnerLevelSeven", 4f);
		}
		else if (spawnCount == 8)
		{
			spawnCount = 9;
			ObsticalSpawn(obsticalEight);
			Invoke("ObsticalSpawnerLevelSeven", 4f);
		}
		else if (spawnCount == 9)
		{
			spawnCount = 10;
			if (GameManager.Instance.isSuperManMode)
			{
				superManCount = 1;
			}
			ObsticalSpawn(obsticalNine);
			Invoke("ObsticalSpawnerLevelSeven", 4f);
		}
		else if (spawnCount == 10)
		{
			spawnCount = 11;
			if (GameManager.Instance.isSuperManMode)
			{
				superManCount = 1;
			}
			ObsticalSpawn(obsticalTen);
			Invoke("ObsticalSpawnerLevelSeven", 4f);
		}
		else if (spawnCount == 11)
		{
			spawnCount = 12;
			ObsticalSpawn(obsticalEleven);
			Invoke("ObsticalSpawnerLevelSeven", 4f);
		}
		else if (spawnCount == 12)
		{
			spawnCount = 13;
			ObsticalSpawn(obsticalTwelve);
			Invoke("ObsticalSpawnerLevelSeven", 4f);
			// The monster is scheduled two steps before the cycle wraps.
			Invoke("MonsterModeEnable", 2.5f);
		}
		else if (spawnCount == 13)
		{
			spawnCount = 14;
			ObsticalSpawn(obsticalThirteen);
			Invoke("ObsticalSpawnerLevelSeven", 4f);
		}
		else if (spawnCount == 14)
		{
			// The obsticalFourteen step ends the cycle and hands back to state 1.
			spawnCount = 1;
			ObsticalSpawn(obsticalFourteen);
			Invoke("ObsticalSpawnerLevelSeven", 4f);
		}
		else if (spawnCount == -1)
		{
			spawnCount = lastCount;
			ObsticalSpawn(tempObject);
			Invoke("CharacterCollisionTrigerOn", 4.5f);
			Invoke("ObsticalSpawnerLevelSeven", 4f);
		}
	}

	/// <summary>
	/// Reuses an existing obstacle instead of creating one. The crystal's renderer and collider are
	/// turned back on, and the flame scale is reset, whatever a previous pass left. The obstacle is
	/// then activated and its rotation tween restarted.
	/// </summary>
	public void ObsticalSpawn(GameObject obstical)
	{
		// Transform.Find returns null when a child is missing, so an obstacle without a
		// ground/crystal path throws here.
		GameObject crystal = obstical.gameObject.transform.Find("ground").transform.Find("crystal").gameObject;
		crystal.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		crystal.gameObject.GetComponent<BoxCollider2D>().enabled = true;
		crystal.transform.Find("flame").gameObject.transform.localScale = Vector3.one * 0.5f;
		obstical.SetActive(true);
		// ResetAndPlay restarts the rotation from its start, which moves the reused obstacle back
		// into the play area.
		obstical.GetComponent<TweenRotation>().ResetAndPlay();
	}

	/// <summary>
	/// Counterpart to ObsticalSpawn. It only deactivates the object and leaves the crystal's state
	/// as it is.
	/// </summary>
	public void ObsticalDeactivate(GameObject current)
	{
		current.SetActive(false);
	}
	
	/// <summary>
	/// Opens the pause popup. It silences the running and looping sounds, hides the controls, and
	/// locks the booster button.
	/// </summary>
	public void PauseMenu()
	{
		SoundManager.Instance.PlayOneShots(SoundManager.Instance.Button);
		GameManager.Instance.isSound = false;
		SoundManager.Instance.StopOneShot();
		SoundManager.Instance.StopOneShotLooper();
		buttonJump.SetActive(false);
		buttonSlide.SetActive(false);
		buttonBooster.GetComponent<UnityEngine.UI.Image>().sprite = disableButtonBoster;
		buttonBooster.GetComponent<SpriteButton>().enabled = false;
		pausePopUp.SetActive(true);
		// A timeScale of 0 freezes every pending Invoke, including the spawner and monster timers,
		// and stops the Update rotation.
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Closes the popup and restores the controls, the sound flag and the booster button.
	/// </summary>
	public void ResumeButtonPress()
	{
		buttonJump.SetActive(true);
		buttonSlide.SetActive(true);
		pausePopUp.SetActive(false);
		GameManager.Instance.isSound = true;
		SoundManager.Instance.PlayOneShots(SoundManager.Instance.running);//Sound
		buttonBooster.GetComponent<UnityEngine.UI.Image>().sprite = enableButtonBoster;
		buttonBooster.GetComponent<SpriteButton>().enabled = true;
		// Resumes at the level's current speed rather than 1, so the pause does not reset the
		// ramp-up.
		Time.timeScale = GameManager.Instance.timeIncrement;
	}

	/// <summary>
	/// Reloads gameplay by popping this menu and pushing the boy or girl variant, depending on
	/// PlayerPrefs "Gender".
	/// </summary>
	public void RestartButtonPress()
	{
		// An interstitial is shown on every third restart. The count goes 1, 2, 3, then the ad
		// plays and the count resets to 0.
		GameManager.Instance.restartCounter++;
		if (GameManager.Instance.restartCounter >= 3)
		{
			GameManager.Instance.restartCounter = 0;
			AdManager.Instance.ShowInterstitial();
		}
		pausePopUp.SetActive(false);
		// timeScale is global, so it is restored before leaving. A value of 0 carried over would
		// freeze the next screen.
		Time.timeScale = GameManager.Instance.timeIncrement;
		SoundManager.Instance.PlayOneShots(SoundManager.Instance.Button);
		if (PlayerPrefs.GetInt("Gender") == 0)
		{
			MenuManager.Instance.PopMenu();
			MenuManager.Instance.PushMenu(GameManager.GameState.CircularWorld);
		}
		else
		{
			MenuManager.Instance.PopMenu();
			MenuManager.Instance.PushMenu(GameManager.GameState.CircularWorldGirl);
		}
	}

	/// <summary>
	/// Shows an interstitial on every press, then unwinds the menu stack back to the start scene.
	/// </summary>
	public void HomeButtonPress()
	{
		AdManager.Instance.ShowInterstitial();
		SoundManager.Instance.PlayOneShots(SoundManager.Instance.Button);
		pausePopUp.SetActive(false);
		Time.timeScale = GameManager.Instance.timeIncrement;
		MenuManager.Instance.PopMenuToState(GameManager.GameState.StartScene);
	}

	/// <summary>
	/// Shows an interstitial and pops one menu, which returns to whatever menu lies below gameplay
	/// on the stack.
	/// </summary>
	public void LevelSelectionPress()
	{
		AdManager.Instance.ShowInterstitial();
		SoundManager.Instance.PlayOneShots(SoundManager.Instance.Button);
		Time.timeScale = GameManager.Instance.timeIncrement;
		MenuManager.Instance.PopMenu();
	}

	/// <summary>
	/// Starts a three-step revive countdown, ticking every 0.5 scaled seconds.
	/// </summary>
	public void RewardedVideoPopUp()
	{
		rewardCount = 3;
		rewardedVideoPopUp.SetActive(true);
		countDown.text = string.Empty + rewardCount;
		Invoke("rewardedCountMinus",0.5f);
	}

	/// <summary>
	/// Ticks the countdown. From 3 it shows 2, 1 and 0 at 0.5, 1.0 and 1.5 seconds. At 2.0 seconds
	/// it finds 0 and fails the level. Each tick replays the scale tween on the countdown text.
	/// </summary>
	public void rewardedCountMinus()
	{
		CancelInvoke("rewardedCountMinus");
		if (!(rewardCount == 0))
		{

			rewardCount = rewardCount - 1;
			countDown.gameObject.GetComponent<TweenScale>().ResetAndPlay();
			countDown.text = string.Empty + rewardCount;
			Invoke("rewardedCountMinus",0.5f);
		}
		else
		{
			CancelInvoke("rewardedCountMinus");
			// Cancelling with no method name clears every pending Invoke on this component,
			// including spawner, monster and collision timers, so spawning stops when the level
			// fails.
			CancelInvoke();
			isGroundScript.PauseAllTweens();
			rewardedVideoPopUp.SetActive(false);
			isGroundScript.LevelFailedEnable();
		}

	}
	/// <summary>
	/// Accepts the revive. It stops the countdown before it can fail the level, sets isRevive, and
	/// resumes the tweens paused through isGroundScript.
	/// </summary>
	public void OnWatchVideoPress()
	{
		CancelInvoke("rewardedCountMinus");
		rewardedVideoPopUp.SetActive(false);
		GameManager.Instance.isRevive = true;
		isGroundScript.UnpauseAllTweens();
	}


	/// <summary>
	/// Toggles the stored "Sound" setting, where 0 means on, saves it right away, and switches the
	/// button sprite to match. The click sound plays before the toggle.
	/// </summary>
	public void OnSoundButtonClick()
	{
		SoundManager.Instance.PlayOneShots(SoundManager.Instance.Button);//Sound
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			UnityEngine.PlayerPrefs.SetInt("Sound" , 1);
			PlayerPrefs.Save();
			buttonSound.GetComponent<UnityEngine.UI.Image>().sprite =  soundButtonOff;
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("Sound" , 0);
			PlayerPrefs.Save();
			buttonSound.GetComponent<UnityEngine.UI.Image>().sprite = soundButtonOn;
		}
	}

	/// <summary>
	/// Same toggle pattern for the "Music" key, where 0 means on.
	/// </summary>
	public void OnMusicButtonClick()
	{
		SoundManager.Instance.PlayOneShots(SoundManager.Instance.Button);//Sound
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			UnityEngine.PlayerPrefs.SetInt("Music" , 1);
			PlayerPrefs.Save();
			buttonMusic.GetComponent<UnityEngine.UI.Image>().sprite = musicButtonOff;
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("Music" , 0);
			PlayerPrefs.Save();
			buttonMusic.GetComponent<UnityEngine.UI.Image>().sprite = musicButtonOn;

		}
	}
	
	
}
