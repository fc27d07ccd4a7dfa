/*
 * Drives the menus through the host as a player would, by tapping named buttons, pressing back and
 * waiting in seconds, then checks prefs, the menu stack, sprites, transforms, sounds and logged
 * lines. Prefs set before Start stand for saved progress, and the tests cover the start screen,
 * settings, character and level selection with key prices, paging, the menu stack and the template
 * scenes' back handling.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using State = GameManager.GameState;

public class MenuTests : GameTest
{
    [Fact]
    public void StartScreenLogsPlaysTrackZeroFollowsSettingsAndReplaysTheFish()
    {
        // Music at 1 means off here: the music button must show its off icon, while Sound, left
        // unset at 0, shows on.
        PlayerPrefs.SetInt("Music", 1);
        host.Start();
        StartScene s = Live<StartScene>();
        Assert.Equal(1, Count("GameAnalytics design event: Screen : StartScreen : Shown"));
        Assert.True(SoundManager.Instance.Looper.isPlaying);
        Assert.Equal("BG0", SoundManager.Instance.Looper.clip.name);
        Assert.Equal(s.soundButtonOn, s.buttonSound.GetComponent<Image>().sprite);
        Assert.Equal(s.musicButtonOff, s.buttonMusic.GetComponent<Image>().sprite);
        Image fish = s.animation.GetComponent<Image>();
        // The fish is checked at 2.5 s and again 1.55 s later, at 4.05 s, when it must be back on
        // its first frame.
        host.Wait(2.5f);
        Assert.Equal("fish4", fish.sprite.name);
        host.Wait(1.55f);
        Assert.Equal("fish1", fish.sprite.name);
    }

    [Fact]
    public void SettingsTogglesSaveSwitchIconsDriveVolumesAndSurviveARestart()
    {
        host.Start();
        StartScene s = Live<StartScene>();
        s.tutorialPopUp.SetActive(true);
        // Opening settings must close the tutorial popup opened by hand just before, so only one
        // popup shows.
        host.Tap("settings");
        Assert.True(s.settingPopUp.activeSelf);
        Assert.False(s.tutorialPopUp.activeSelf);
        host.Tap("sound");
        host.Tap("music");
        host.Tap("vibration");
        // All three start unset at 0, so one tap each turns them to 1, which mutes: Looper,
        // OneShotLooper and the effects source all drop to volume 0.
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "Sound", "Music", "Vibration" }.Select(PlayerPrefs.GetInt));
        Assert.Equal(s.vibrationButtonOff, s.buttonVibration.GetComponent<Image>().sprite);
        Assert.Equal(new[] { 0f, 0f, 0f }, new[] { SoundManager.Instance.Looper, SoundManager.Instance.OneShotLooper, Sfx }.Select(a => a.volume));

        // A second Host starts the game again; the icons come out off only if the toggled values
        // outlasted the restart, and one more sound tap then gives 0 and an effects volume of 0.5.
        new Host().Start();
        s = Live<StartScene>();
        Assert.Equal(s.soundButtonOff, s.buttonSound.GetComponent<Image>().sprite);
        Assert.Equal(s.musicButtonOff, s.buttonMusic.GetComponent<Image>().sprite);
        host.Tap("settings");
        host.Tap("sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0.5f, Sfx.volume);
    }

    [Fact]
    public void ArrowAndBasketPlayTheirTweensBothWaysWithTheButtonSound()
    {
        host.Start();
        StartScene s = Live<StartScene>();
        host.Tap("arrow");
        host.Tap("basket");
        // Assert.Equal compares vectors through Equals, which the stub makes exact, so each tween
        // has to end on its target within the one-second wait.
        host.Wait(1);
        Assert.Equal(new Vector3(3, 0, 0), s.buttonLeft.transform.localPosition);
        Assert.Equal(new Vector3(0, 0, 180), s.buttonArrow.transform.rotation.eulerAngles);
        Assert.Equal(Vector3.one, s.buttonRemoveAds.transform.localScale);
        host.Tap("arrow");
        host.Wait(1);
        Assert.Equal(Vector3.zero, s.buttonRight.transform.localPosition);
        Assert.Equal(Vector3.zero, s.buttonRestore.transform.localScale);
        Assert.True(s.isBasket);
        Assert.Equal(4, Sfx.oneShots.Count(c => c == SoundManager.Instance.Button));
    }

    [Fact]
    public void StartScreenPopupsOpenAloneRewardKeysOpenTheAddressAndQuit()
    {
        PlayerPrefs.SetInt("KeyCount", 3);
        host.Start();
        StartScene s = Live<StartScene>();
        host.Tap("settings");
        host.Tap("tutorial");
        Assert.True(s.tutorialPopUp.activeSelf);
        Assert.False(s.settingPopUp.activeSelf);
        host.Tap("close");
        Assert.False(s.tutorialPopUp.activeSelf);
        // Watching the video adds 5 keys: the 3 saved before start become 8.
        host.Tap("video");
        host.Tap("watch");
        Assert.False(s.watchVideoPopUp.activeSelf);
        Assert.Equal(8, PlayerPrefs.GetInt("KeyCount"));
        host.Tap("moregames");
        Assert.Contains("OpenURL https://", Log);
        // Exit alone only asks; the quit flag is set once the tick confirms.
        host.Tap("exit");
        Assert.False(host.Quit);
        host.Tap("tick");
        Assert.True(host.Quit);
    }

    [Fact]
    public void CharacterSelectionShowsKeysSavesGenderAndGoesBackDownTheStack()
    {
        PlayerPrefs.SetInt("KeyCountGirl", 7);
        PlayerPrefs.SetInt("KeyCountBoy", 9);
        host.Start();
        host.Tap("play");
        CharacterSelectionScene c = Live<CharacterSelectionScene>();
        Assert.Equal(("7", "9"), (c.girlScore.text, c.guyScore.text));
        host.Tap("female");
        Assert.Equal((State.LevelSelectionSceneGirl, 1), (Top, PlayerPrefs.GetInt("Gender")));
        host.Tap("back");
        host.Tap("male");
        Assert.Equal((State.LevelSelectionScene, 0), (Top, PlayerPrefs.GetInt("Gender")));
        host.Tap("back");
        // Three showings: on play, and after each of the two backs from the level selections.
        Assert.Equal(3, Count("GameAnalytics design event: Screen : CharacterSelectionScreen : Shown"));
        host.Tap("back");
        Assert.Equal(State.StartScene, Top);
        // Start screen shown twice, at start and after the final back, with its track back to BG0.
        Assert.Equal(2, Count("GameAnalytics design event: Screen : StartScreen : Shown"));
        Assert.Equal("BG0", SoundManager.Instance.Looper.clip.name);
    }

    [Fact]
    public void LevelSelectionUnlocksFromSavedLevelChargesOnceAndOpensTheWorld()
    {
        PlayerPrefs.SetInt("boyLevel", 3);
        PlayerPrefs.SetInt("KeyCountBoy", 40);
        host.Start("LevelSelectionScene");
        LevelSelectionScene l = Live<LevelSelectionScene>();
        // Saved boyLevel 3 enables the first three of the six level buttons and hides the third
        // one's lock.
        Assert.Equal(new[] { true, true, true, false, false, false }, l.buttonLevel.Select(b => b.GetComponent<SpriteButton>().enabled));
        Assert.False(l.buttonLevel[2].transform.Find("lock").gameObject.activeSelf);
        host.Tap("level5");
        Assert.Equal(State.LevelSelectionScene, Top);
        host.Tap("level4");
        // Entering level 4 with 40 keys leaves 5, a price of 35, the same as the theory's row for
        // saved level 3.
        Assert.Equal((State.CircularWorld, 4, 5), (Top, PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("KeyCountBoy")));
        // Popping back and entering again must not charge a second time, so the keys stay at 5.
        MenuManager.Instance.PopMenu();
        host.Tap("level4");
        Assert.Equal(5, PlayerPrefs.GetInt("KeyCountBoy"));
    }

    [Fact]
    public void GirlLevelSelectionReadsGirlKeysAndOpensTheGirlWorld()
    {
        PlayerPrefs.SetInt("girlLevel", 1);
        PlayerPrefs.SetInt("KeyCountGirl", 25);
        host.Start("LevelSelectionSceneGirl");
        LevelSelectionSceneGirl l = Live<LevelSelectionSceneGirl>();
        Assert.Equal(new[] { true, false }, l.buttonLevel.Take(2).Select(b => b.GetComponent<SpriteButton>().enabled));
        host.Tap("level2");
        // 25 keys fall to 0 on entering level 2 with saved girlLevel 1, the price the boys' row
        // for saved level 1 uses too.
        Assert.Equal((State.CircularWorldGirl, 2, 0), (Top, PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("KeyCountGirl")));
    }

    /// <summary>
    /// For saved level n, the first n buttons open with exactly the row's price in keys, or with
    /// the paid flag set and no keys, and none open one key short; row (2, 30): 30 keys open two,
    /// 29 open none.
    /// </summary>
    [Theory]
    [InlineData(1, 25, "clickCountOneBoy")]
    [InlineData(2, 30, "clickCountTwoBoy")]
    [InlineData(3, 35, "clickCountThreeBoy")]
    [InlineData(4, 40, "clickCountFourBoy")]
    [InlineData(5, 45, "clickCountFiveBoy")]
    [InlineData(6, 60, "clickCountSixBoy")]
    public void EachSavedLevelUnlocksItsButtonsOnlyWithItsPriceOrItsPaidFlag(int boyLevel, int price, string paid)
    {
        int Unlocked(int keys, int flag)
        {
            Host fresh = new Host();
            PlayerPrefs.SetInt("boyLevel", boyLevel);
            PlayerPrefs.SetInt("KeyCountBoy", keys);
            PlayerPrefs.SetInt(paid, flag);
            fresh.Start("LevelSelectionScene");
            return Live<LevelSelectionScene>().buttonLevel.Count(b => b.GetComponent<SpriteButton>().enabled);
        }
        Assert.Equal(boyLevel, Unlocked(price, 0));
        Assert.Equal(0, Unlocked(price - 1, 0));
        Assert.Equal(boyLevel, Unlocked(0, 1));
    }

    [Fact]
    public void PagingStopsAtTheLastAndFirstPages()
    {
        host.Start("LevelSelectionScene");
        LevelSelectionScene l = Live<LevelSelectionScene>();
        Assert.False(l.buttonback.activeSelf);
        for (int i = 0; i < 3; i++)
        {
            host.Tap("next");
            host.Wait(1);
        }
        Assert.False(l.buttonNext.activeSelf);
        // Three pages on reach the last page, where next hides; the level strip sits at -30, so
        // each page moves it 10 units.
        Assert.Equal(new Vector3(-30, 0, 0), l.level.transform.localPosition);
        for (int i = 0; i < 3; i++)
        {
            host.Tap("previous");
            host.Wait(1);
        }
        Assert.False(l.buttonback.activeSelf);
        Assert.True(l.buttonNext.activeSelf);
        Assert.Equal(Vector3.zero, l.level.transform.localPosition);
    }

    [Fact]
    public void MenuStackKeepsItsFirstMenuAndPopsToAStateItMayNotHold()
    {
        host.Start("CharacterSelection");
        MenuManager.Instance.PopMenu();
        Assert.Equal(new object[] { State.CharacterSelection }, MenuManager.Instance.Menus.ToArray());
        MenuManager.Instance.PushMenu(State.LevelSelectionScene);
        MenuManager.Instance.PushMenu(State.CircularWorld);
        MenuManager.Instance.PopMenuToState(State.CharacterSelection);
        Assert.Equal(new object[] { State.CharacterSelection }, MenuManager.Instance.Menus.ToArray());
        // StartScene is not on the stack, so the stack ends up holding only it and the scene
        // loads; the load lands on a later frame, hence the short wait.
        MenuManager.Instance.PopMenuToState(State.StartScene);
        host.Wait(0.1f);
        Assert.Equal(new object[] { State.StartScene }, MenuManager.Instance.Menus.ToArray());
        Assert.NotNull(Live<StartScene>());
        Assert.Null(Live<CharacterSelectionScene>());
    }

    [Fact]
    public void SwitchSceneAndStateLoadsTheNamedSceneAndKeepsTheManagers()
    {
        host.Start();
        // A new NavigationManager switches scene and state; the SoundManager must still exist
        // after the load.
        new NavigationManager().SwitchSceneAndState("CharacterSelection", State.CharacterSelection);
        host.Wait(0.1f);
        Assert.NotNull(Live<CharacterSelectionScene>());
        Assert.Null(Live<StartScene>());
        Assert.NotNull(SoundManager.Instance);
    }

    [Fact]
    public void TemplateMenusShowTheEffectInSelectionAndHideItOnBothWaysOut()
    {
        host.Start("GamePlayScene");
        GameObject effect = ParticleManager.Instance.LevelCompleted;
        host.Tap("play");
        Assert.Equal(State.SelectionScene, Top);
        // The level-completed effect shows only while SelectionScene is on top; both back and
        // goahead out of it hide it again.
        Assert.True(effect.activeSelf);
        host.Back();
        Assert.Equal(State.GamePlayScene, Top);
        Assert.False(effect.activeSelf);
        host.Tap("play");
        host.Tap("goahead");
        // goahead pushes GamePlayScene over SelectionScene rather than popping back to the first
        // one.
        Assert.Equal(new object[] { State.GamePlayScene, State.SelectionScene, State.GamePlayScene }, MenuManager.Instance.Menus.ToArray());
        Assert.False(effect.activeSelf);
        // The call's three strings come out as the log lines "hello and 3" and "play"; carriage
        // returns are stripped so the check holds on Windows line endings too.
        host.Call("Gameplay.OnFinishedTest", "hello", "3", "play");
        Assert.Contains("hello and 3\nplay\n", Log.Replace("\r", ""));
    }

    [Fact]
    public void BackKeyPopsByDefaultWhileDummySceneOnlyLogs()
    {
        host.Start("GamePlayScene");
        host.Tap("play");
        host.Tap("goahead");
        // By default back both logs the custom line once and pops from the second GamePlayScene to
        // SelectionScene.
        host.Back();
        Assert.Equal(State.SelectionScene, Top);
        Assert.Equal(1, Count("Custom Back Button Implementation"));
        host.Tap("goahead");
        // With the Gameplay component disabled, back leaves GamePlayScene on top yet the custom
        // line is logged a second time.
        Live<Gameplay>().enabled = false;
        host.Back();
        Assert.Equal(State.GamePlayScene, Top);
        Assert.Equal(2, Count("Custom Back Button Implementation"));
    }
}
