/*
 * Drives the CircularWorld gameplay scene through a host with scaled time. The tests cover the
 * order in which obstacle sets spawn on each level, the monster and flying phases, the speed
 * chosen per loop, pause, restart and revive flows, and the in-game sound buttons. Enter sets the
 * level pref, starts a scene and attaches a Spawns recorder to each GameObject field named
 * obstical… or temp…, so every set that becomes visible appends its name to one static list. Spawn
 * invokes a level's spawner by name, which lets a test set counter, spawnCount or superManCount
 * first and observe the effect of one call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = GameManager.GameState;

public class WorldTests : GameTest
{
    /// <summary>Records the order in which the world's sets are spawned.</summary>
    class Spawns : MonoBehaviour
    {
        /// <summary>
        /// Static and shared by every recorder; Enter clears it before attaching new ones.
        /// </summary>
        public static List<string> order = new List<string>();

        /// <summary>
        /// Unity raises OnBecameVisible when the object's renderer becomes visible, which these
        /// tests treat as the moment the set spawns.
        /// </summary>
        void OnBecameVisible() => order.Add(name);
    }

    /// <summary>
    /// Indexed by level number, with slot 0 left empty, so Levels[3] is "Three".
    /// </summary>
    static readonly string[] Levels = { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven" };

    CircularWorld Enter(int level, string state = "CircularWorld")
    {
        PlayerPrefs.SetInt("Level", level);
        host.Start(state);
        CircularWorld w = Live<CircularWorld>();
        Spawns.order.Clear();
        // Reflection scans the public fields of CircularWorld and casts each one whose name has
        // either prefix to GameObject.
        foreach (FieldInfo set in typeof(CircularWorld).GetFields().Where(f => f.Name.StartsWith("obstical") || f.Name.StartsWith("temp")))
            ((GameObject)set.GetValue(w)).AddComponent<Spawns>();
        return w;
    }

    /// <summary>
    /// For example, Spawn(3) calls CircularWorld.ObsticalSpawnerLevelThree.
    /// </summary>
    void Spawn(int level) => host.Call("CircularWorld.ObsticalSpawnerLevel" + Levels[level]);

    [Fact]
    public void LevelOneSpawnsItsOrderRunsTheMonsterTurnsTheBackgroundsAndHidesEachSetAfterItsPass()
    {
        CircularWorld w = Enter(1);
        Assert.Contains("Screen : GameplayScreen CircularWorld : Shown", Log);
        Assert.Equal("BG3", SoundManager.Instance.Looper.clip.name);
        Assert.Contains(SoundManager.Instance.running, Sfx.oneShots);
        host.Wait(1);
        Assert.Equal(new[] { "obsticalZero", "obsticalOne" }, Spawns.order);
        float turned = w.bgParallaxTwo.transform.rotation.eulerAngles.z;
        // By 19.5 s the order has run Zero through Four and back to Two. Monster 0 is active,
        // obsticalZero is hidden after its pass, and the background has turned more than 60
        // degrees further.
        host.Wait(18.5f);
        Assert.True(w.Monster[0].activeSelf);
        Assert.Equal(new[] { "obsticalZero", "obsticalOne", "obsticalTwo", "obsticalThree", "obsticalFour", "obsticalTwo" }, Spawns.order);
        Assert.False(w.obsticalZero.activeSelf);
        Assert.True(w.obsticalTwo.activeSelf);
        Assert.True(w.bgParallaxTwo.transform.rotation.eulerAngles.z > turned + 60);
        host.Wait(7);
        Assert.False(w.Monster[0].activeSelf);
        Assert.Equal("obsticalOne", Spawns.order[6]);
    }

    [Theory]
    [InlineData(1, 0, "One Two Three Four Two One")]
    [InlineData(2, 1, "One Two Three Four Five Six One")]
    [InlineData(3, 2, "One Two Three Four Five Six Seven One")]
    [InlineData(4, 3, "One Two Five Six Seven Eight Nine Ten One")]
    [InlineData(5, -1, "One Five Four Six Seven Three Eight Nine Ten One")]
    [InlineData(6, -1, "One Seven Three Eight Nine Ten Eleven Four Five Six One")]
    [InlineData(7, -1, "One Seven Eight Nine Ten Eleven Twelve Thirteen Fourteen One")]
    public void EachLevelHasItsArtMonsterAndSetOrder(int level, int monster, string order)
    {
        CircularWorld w = Enter(level, "CircularWorldGirl");
        // The expected sprite is girlbgLevel followed by the level, for example girlbgLevel4.
        Assert.Equal(level == 1 ? "girlbgLevel1" : "girlbgLevel" + level, w.bg.GetComponent<Image>().sprite.name);
        host.Call("CircularWorld.MonsterModeEnable");
        // Exactly one monster is active; the cases with -1 check only this rule.
        Assert.Single(w.Monster, m => m.activeSelf);
        if (monster >= 0) Assert.True(w.Monster[monster].activeSelf);
        // Waits four seconds per listed set, for example 24 s for level 1's six sets. It then
        // compares the first seven spawns with obsticalZero followed by the listed names.
        host.Wait(4 * order.Split(' ').Length);
        Assert.Equal(("Zero " + order).Split(' ').Select(s => "obstical" + s), Spawns.order.Take(order.Split(' ').Length + 1));
    }

    [Theory]
    [InlineData(5, 9)]
    [InlineData(6, 5)]
    public void MonsterPhaseHidesItsMonsterAfterTheNextLoopPicksAnother(int level, int step)
    {
        CircularWorld w = Enter(level);
        for (int loop = 0; loop < 10; loop++)
        {
            // Setting spawnCount to the level's monster step before each call enters the monster
            // phase on each of ten loops. Nine seconds later, no monster may still be showing.
            w.spawnCount = step;
            Spawn(level);
            host.Wait(9);
            Assert.DoesNotContain(w.Monster, m => m.activeSelf);
        }
    }

    [Theory]
    [InlineData(1, 1f, 1f, 1.1f)]
    [InlineData(2, 1.1f, 1.1f, 1.2f)]
    [InlineData(3, 1.1f, 1.2f, 1.3f)]
    [InlineData(4, 1f, 1.2f, 1.3f)]
    [InlineData(5, 1.1f, 1.2f, 1.3f)]
    [InlineData(6, 1.2f, 1.2f, 1.3f)]
    [InlineData(7, 1.2f, 1.2f, 1.3f)]
    public void SpeedFollowsTheLoopAndStaysWhileFlying(int level, float first, float second, float third)
    {
        CircularWorld w = Enter(level);
        float[] speeds = new float[3];
        for (int loop = 0; loop < 3; loop++)
        {
            // The loop index is used as counter, so each call sets timeScale for loops 0, 1 and 2.
            // For example, level 3 gives 1.1, 1.2 and 1.3.
            w.counter = loop;
            Spawn(level);
            speeds[loop] = Time.timeScale;
        }
        Assert.Equal(new[] { first, second, third }, speeds);
        GameManager.Instance.timeIncrement = 1.5f;
        // From the fifth loop on, the speed is timeIncrement itself, here 1.5.
        w.counter = 5;
        Spawn(level);
        Assert.Equal(1.5f, Time.timeScale);
        Time.timeScale = 2f;
        // While SuperMan mode is on, the spawner leaves timeScale at the 2 set just before.
        GameManager.Instance.isSuperManMode = true;
        w.counter = 2;
        Spawn(level);
        Assert.Equal(2f, Time.timeScale);
    }

    [Theory]
    [InlineData(1, 3, 3)]
    [InlineData(3, 5, 5)]
    [InlineData(4, 9, 1)]
    [InlineData(5, 10, 1)]
    [InlineData(6, 9, 11)]
    [InlineData(7, 10, 11)]
    public void FlyingPhaseEndsOnItsSecondCallResumingAtTheLevelsStep(int level, int step, int resume)
    {
        CircularWorld w = Enter(level);
        host.Wait(1);
        GameObject flying = w.isGroundScript.boy_runner.transform.Find("Flying").gameObject;
        flying.SetActive(true);
        GameManager.Instance.isSuperManMode = true;
        // With superManCount already 1, this call is the second of the flying phase and ends it.
        // spawnCount jumps to the level's resume step, for example 9 to 1 on level 4, the mode is
        // cleared, and tempObjectOne then tempObject spawn last. Five seconds later the Flying
        // child is off, the jump button is back and isSuperMan holds.
        w.superManCount = 1;
        w.spawnCount = step;
        Spawn(level);
        Assert.False(w.buttonJump.activeSelf);
        Assert.Equal((resume, false), (w.spawnCount, GameManager.Instance.isSuperManMode));
        Assert.Equal(new[] { "tempObjectOne", "tempObject" }, Spawns.order.TakeLast(2));
        host.Wait(5);
        Assert.False(flying.activeSelf);
        Assert.True(w.buttonJump.activeSelf && GameManager.Instance.isSuperMan);
    }

    [Fact]
    public void FourthLoopOpensTheDoorAndSlowSectionAndDisablesTheBooster()
    {
        CircularWorld w = Enter(2);
        host.Wait(1);
        // A counter of 3 is the fourth loop. This call shows obsticalOne's door and sloww children
        // and disables the booster button, giving it its disabled sprite.
        w.counter = 3;
        w.spawnCount = 1;
        Spawn(2);
        Assert.True(w.obsticalOne.transform.Find("door").gameObject.activeSelf);
        Assert.True(w.obsticalOne.transform.Find("sloww").gameObject.activeSelf);
        Assert.False(w.buttonBooster.GetComponent<SpriteButton>().enabled);
        Assert.Equal(w.disableButtonBoster, w.buttonBooster.GetComponent<Image>().sprite);
        Assert.False(GameManager.Instance.stopBoster);
    }

    [Fact]
    public void PauseStopsTimeResumeRestoresTheSpeedAndRestartHomeAndLevelsNavigate()
    {
        PlayerPrefs.SetInt("Gender", 1);
        host.Start("LevelSelectionSceneGirl");
        host.Tap("level1");
        CircularWorld w = Live<CircularWorld>();
        host.Wait(5);
        host.Tap("pause");
        int spawned = w.spawnCount;
        host.Wait(5);
        // While paused, timeScale is 0, spawnCount stays frozen and the jump and slide buttons are
        // hidden.
        Assert.Equal((0f, spawned), (Time.timeScale, w.spawnCount));
        Assert.False(w.buttonJump.activeSelf || w.buttonSlide.activeSelf);
        host.Tap("resume");
        Assert.Equal(GameManager.Instance.timeIncrement, Time.timeScale);
        Assert.True(w.buttonJump.activeSelf);
        host.Tap("pause");
        host.Tap("restart");
        // Restart builds a new world above the selection scene and bumps restartCounter to 1.
        // Levels returns to the selection scene at the normal speed, and home leaves only
        // StartScene on the stack.
        Assert.Equal(new object[] { State.CircularWorldGirl, State.LevelSelectionSceneGirl }, MenuManager.Instance.Menus.ToArray());
        Assert.NotSame(w, Live<CircularWorld>());
        Assert.Equal(1, GameManager.Instance.restartCounter);
        host.Tap("pause");
        host.Tap("levels");
        Assert.Equal(State.LevelSelectionSceneGirl, Top);
        Assert.Equal(GameManager.Instance.timeIncrement, Time.timeScale);
        host.Tap("level1");
        host.Tap("pause");
        host.Tap("home");
        Assert.Equal(new object[] { State.StartScene }, MenuManager.Instance.Menus.ToArray());
    }

    [Fact]
    public void EveryThirdRestartResetsTheCounter()
    {
        Enter(1);
        int[] counts = Enumerable.Range(0, 4).Select(_ => { host.Call("CircularWorld.RestartButtonPress"); return GameManager.Instance.restartCounter; }).ToArray();
        // The counter goes 1, 2, then back to 0 on the third restart and 1 on the fourth.
        Assert.Equal(new[] { 1, 2, 0, 1 }, counts);
    }

    [Fact]
    public void ReviveCountdownRunsDownThenFailsTheLevelAndStopsTheWorld()
    {
        CircularWorld w = Enter(1);
        host.Wait(1);
        host.Call("CircularWorld.RewardedVideoPopUp");
        var shown = new List<string> { w.countDown.text };
        for (int i = 0; i < 3; i++)
        {
            host.Wait(0.5f);
            shown.Add(w.countDown.text);
        }
        // The countdown starts at "3" and drops by one every 0.5 s, down to "0", without failing
        // yet.
        Assert.Equal(new[] { "3", "2", "1", "0" }, shown);
        Assert.False(w.isGroundScript.levelFailedPopUp.activeSelf);
        host.Wait(0.5f);
        // Half a second after "0", the failed popup replaces the video popup and the failed sound
        // plays.
        Assert.True(w.isGroundScript.levelFailedPopUp.activeSelf);
        Assert.False(w.rewardedVideoPopUp.activeSelf);
        Assert.Contains(SoundManager.Instance.failed, Sfx.oneShots);
        Vector3 at = w.obsticalOne.transform.rotation.eulerAngles;
        int spawned = Spawns.order.Count;
        host.Wait(10);
        // Afterwards the world is frozen: obsticalOne keeps its rotation and no set spawns for 10
        // s.
        Assert.Equal((at, spawned), (w.obsticalOne.transform.rotation.eulerAngles, Spawns.order.Count));
        host.Tap("home");
        Assert.Equal(State.StartScene, Top);
    }

    [Fact]
    public void WatchingDuringTheCountdownRevives()
    {
        CircularWorld w = Enter(1);
        host.Wait(1);
        host.Call("CircularWorld.RewardedVideoPopUp");
        host.Wait(1);
        // Tapping watch one second into the countdown sets isRevive, closes both popups and
        // resumes the world, so obsticalTwo is the latest spawn.
        host.Tap("watch");
        host.Wait(5);
        Assert.True(GameManager.Instance.isRevive);
        Assert.False(w.isGroundScript.levelFailedPopUp.activeSelf || w.rewardedVideoPopUp.activeSelf);
        Assert.Equal("obsticalTwo", Spawns.order.Last());
    }

    [Fact]
    public void InGameSoundAndMusicButtonsFlipTheSavedSettingsAndIcons()
    {
        CircularWorld w = Enter(1);
        host.Tap("pause");
        host.Tap("sound");
        host.Tap("music");
        // A saved value of 1 shows the off icons; the second music tap brings the on icon back.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("Music")));
        Assert.Equal(w.soundButtonOff, w.buttonSound.GetComponent<Image>().sprite);
        Assert.Equal(w.musicButtonOff, w.buttonMusic.GetComponent<Image>().sprite);
        host.Tap("music");
        Assert.Equal(w.musicButtonOn, w.buttonMusic.GetComponent<Image>().sprite);
    }

    [Fact]
    public void MonsterSoundPlaysOnlyWhileVisibleWithSoundOn()
    {
        CircularWorld w = Enter(1);
        AudioSource roar = w.Monster[0].GetComponent<AudioSource>();
        host.Call("CircularWorld.MonsterModeEnable");
        // The roar plays when the monster appears with Sound at its default. Pausing disables the
        // AudioSource, and with Sound set to 1 a new monster stays silent.
        Assert.True(roar.isPlaying);
        host.Tap("pause");
        Assert.False(roar.enabled);
        host.Tap("resume");
        host.Call("CircularWorld.MonsterModeDisable");
        PlayerPrefs.SetInt("Sound", 1);
        host.Call("CircularWorld.MonsterModeEnable");
        Assert.False(roar.isPlaying);
    }

    [Fact]
    public void RealTimeGoesOnWhileTheGameIsPaused()
    {
        Enter(1);
        host.Tap("pause");
        (float real, float scaled) = (RealTime.time, Time.time);
        host.Wait(1);
        // While paused, RealTime advances by the full wait, checked to three decimal places, and
        // Time.time does not move. RealTime.deltaTime equals one engine frame.
        Assert.Equal(real + 1f, RealTime.time, 3);
        Assert.Equal(scaled, Time.time);
        Assert.Equal(Engine.FrameSeconds, RealTime.deltaTime);
    }
}
