// Unity's part, done in code: the persistent managers object and one builder per menu state,
// each making the plainest objects its script uses, with placeholder art and sounds.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
    /// <summary>
    /// Builds the one object that carries every manager; Singleton.Instance searches the live
    /// objects, so these components become the Instances the scripts reach, and this must run
    /// before the first menu is pushed.
    /// </summary>
    public static void Managers()
    {
        GameObject managers = Obj("Managers");
        Object.DontDestroyOnLoad(managers);
        managers.AddComponent<GameManager>();
        managers.AddComponent<MenuManager>();
        SoundManager sound = managers.AddComponent<SoundManager>();
        sound.Looper = Obj("Looper", managers).AddComponent<AudioSource>();
        sound.OneShotLooper = Obj("OneShotLooper", managers).AddComponent<AudioSource>();
        sound.OneShotSfx = Obj("OneShotSfx", managers).AddComponent<AudioSource>();
        sound.BGz = Enumerable.Range(0, 4).Select(i => new AudioClip { name = "BG" + i }).ToArray();
        // Only fills Sprite and AudioClip fields that are still null, so the sources and clips
        // assigned above stay.
        Placeholders(sound, "");
        managers.AddComponent<AdManager>();
        managers.AddComponent<ParticleManager>().LevelCompleted = Obj("LevelCompleted", managers, false);
        managers.AddComponent<Leaderboards>();
    }

    /// <summary>
    /// Scene names must equal the GameState member names, because MenuManager.ShowTop passes
    /// top.ToString() as the scene; the lambdas only hand over builders, and none of them runs
    /// here.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("StartScene", StartScene);
        Engine.RegisterScene("CharacterSelection", CharacterSelection);
        // Both level selections share one builder, told apart by component type and by the field
        // that takes the keys label.
        Engine.RegisterScene("LevelSelectionScene", () => LevelSelection(typeof(LevelSelectionScene), "guyScore"));
        Engine.RegisterScene("LevelSelectionSceneGirl", () => LevelSelection(typeof(LevelSelectionSceneGirl), "girlScore"));
        // The argument prefixes art names, so the girl's world asks for girlbgLevel1 where the
        // boy's asks for bgLevel1.
        Engine.RegisterScene("CircularWorld", () => World(""));
        Engine.RegisterScene("CircularWorldGirl", () => World("girl"));
        Engine.RegisterScene("SelectionScene", Selection);
        Engine.RegisterScene("GamePlayScene", GamePlay);
    }

    static void StartScene()
    {
        GameObject root = Obj("StartScene");
        StartScene s = root.AddComponent<StartScene>();
        Placeholders(s, "");
        // A method group becomes the UnityAction, so each handler must be a parameterless void
        // method.
        Button("play", root, s.OnPlayPress);
        Button("settings", root, s.OnButtonSettingPress);
        Button("tutorial", root, s.OnTutorialButtonPress);
        s.buttonArrow = Button("arrow", root, s.OnButtonArrowPress);
        s.buttonArrow.AddComponent<TweenRotation>().to = new Vector3(0, 0, 180);
        // The left and right groups are plain objects, not buttons, and their tweens slide them 3
        // units in opposite directions: left toward +x, right toward -x.
        s.buttonLeft = Obj("left", root);
        s.buttonLeft.AddComponent<TweenPosition>().to = new Vector3(3, 0, 0);
        Button("leaderboard", s.buttonLeft, () => Leaderboards.instance.ShowLeaderBoard());
        Button("moregames", s.buttonLeft, s.buttonMoreGames);
        s.buttonRight = Obj("right", root);
        s.buttonRight.AddComponent<TweenPosition>().to = new Vector3(-3, 0, 0);
        Button("basket", s.buttonRight, s.OnButtonBasketPress);
        // Restore and remove-ads start at scale zero, hidden without being inactive; TweenScale's
        // defaults, from zero to one, grow them to full size when played.
        s.buttonRestore = Obj("restore", s.buttonRight);
        s.buttonRemoveAds = Obj("removeAds", s.buttonRight);
        foreach (GameObject hidden in new[] { s.buttonRestore, s.buttonRemoveAds })
        {
            hidden.transform.localScale = Vector3.zero;
            hidden.AddComponent<TweenScale>();
        }
        // Popups start inactive; the buttons built inside them exist but stay hidden with their
        // parent.
        s.settingPopUp = Obj("settingPopUp", root, false);
        s.buttonSound = Button("sound", s.settingPopUp, s.OnSoundButtonClick);
        s.buttonMusic = Button("music", s.settingPopUp, s.OnMusicButtonClick);
        s.buttonVibration = Button("vibration", s.settingPopUp, s.OnVibrationButtonClick);
        s.tutorialPopUp = Obj("tutorialPopUp", root, false);
        s.watchVideoPopUp = Obj("watchVideoPopUp", root, false);
        Button("watch", s.watchVideoPopUp, s.OnWatchVideoPress);
        s.exitPopUp = Obj("exitPopUp", root, false);
        Button("tick", s.exitPopUp, s.OnExitTickButtonPress);
        // All four popups get a button named close with the same handler, so a tap by that name
        // hits whichever one is found first.
        foreach (GameObject popUp in new[] { s.settingPopUp, s.tutorialPopUp, s.watchVideoPopUp, s.exitPopUp })
            Button("close", popUp, s.OnChracterSelectionClik);
        Button("video", root, () => s.watchVideoPopUp.SetActive(true));
        Button("exit", root, () => s.exitPopUp.SetActive(true));
        s.animation = Obj("fish", root);
        s.animation.AddComponent<Image>();
        // Range(1, 4) yields fish1 to fish4; the Image added just before is what SpriteAnimation
        // draws on.
        s.animation.AddComponent<SpriteAnimation>().frames = Enumerable.Range(1, 4).Select(i => Art("fish" + i)).ToArray();
    }

    static void CharacterSelection()
    {
        GameObject root = Obj("CharacterSelection");
        CharacterSelectionScene s = root.AddComponent<CharacterSelectionScene>();
        s.girlScore = Label("girlKeys", root);
        s.guyScore = Label("boyKeys", root);
        Button("male", root, s.OnMaleButtonClick);
        Button("female", root, s.OnFemaleButtonClick);
        Button("back", root, s.OnBackPress);
    }

    /// <summary>The boy's and the girl's level selection share their fields and handlers' names.</summary>
    static void LevelSelection(Type type, string scoreField)
    {
        GameObject root = Obj(type.Name);
        // AddComponent(Type) is used because the two scripts are different classes; every handler
        // and field below is then reached by name, and a missing one throws.
        Component s = root.AddComponent(type);
        GameObject level = Obj("levels", root);
        // Three slides chain the pages: page 0 goes from x 0 to -10, page 1 from -10 to -20 and
        // page 2 from -20 to -30, so four pages sit 10 units apart.
        for (int page = 0; page < 3; page++)
        {
            TweenPosition slide = level.AddComponent<TweenPosition>();
            slide.from = new Vector3(-10 * page, 0, 0);
            slide.to = new Vector3(-10 * (page + 1), 0, 0);
        }
        Button("level1", level, Handler(s, "OnLevelOneClick"));
        string[] numbers = { "Two", "Three", "Four", "Five", "Six", "Seven" };
        GameObject[] buttons = new GameObject[numbers.Length];
        for (int i = 0; i < numbers.Length; i++)
        {
            // i = 0 gives button level2, wired to OnLevelTwoClick, so buttonLevel[0] is level 2
            // and the array runs to level 7; level 1 has neither a lock nor a slot.
            buttons[i] = Button("level" + (i + 2), level, Handler(s, "OnLevel" + numbers[i] + "Click"));
            Obj("lock", buttons[i]);
        }
        GameObject popUp = Obj("watchVideoPopUp", root, false);
        Button("watch", popUp, Handler(s, "OnWatchVideoPress"));
        Set(s, "level", level);
        Set(s, "buttonLevel", buttons);
        Set(s, "buttonNext", Button("next", root, Handler(s, "OnNextButtonPress")));
        // The previous-page button starts inactive and is stored in the field buttonback, apart
        // from the button named back.
        Set(s, "buttonback", Button("previous", root, Handler(s, "OnBackButtonPress"), false));
        Set(s, scoreField, Label("keys", root));
        Set(s, "watchVideoPopUp", popUp);
        Button("video", root, () => popUp.SetActive(true));
        Button("back", root, Handler(s, "OnBackPress"));
    }

    /// <summary>CircularWorld and CircularWorldGirl differ only in their placeholder art.</summary>
    static void World(string art)
    {
        GameObject root = Obj("CircularWorld");
        CircularWorld w = root.AddComponent<CircularWorld>();
        // Runs before the fields below are set, so every Sprite field still empty,
        // enableButtonBoster included, gets a prefixed placeholder, which the booster button reads
        // further down.
        Placeholders(w, art);
        // Every public field whose name starts with obstical or tempObject gets its own inactive
        // obstacle set; each such field must hold a GameObject, or SetValue throws.
        foreach (FieldInfo field in typeof(CircularWorld).GetFields().Where(f => f.Name.StartsWith("obstical") || f.Name.StartsWith("tempObject")))
        {
            GameObject set = Obj(field.Name, root, false);
            GameObject crystal = Obj("crystal", Obj("ground", set));
            crystal.AddComponent<SpriteRenderer>();
            crystal.AddComponent<BoxCollider2D>();
            Obj("flame", crystal);
            // Each set turns a full -360 degrees in 8 seconds and then hands itself to
            // CircularWorld.ObsticalDeactivate.
            TweenRotation pass = set.AddComponent<TweenRotation>();
            pass.to = new Vector3(0, 0, -360);
            pass.duration = 8f;
            pass.onFinished.AddListener(() => w.ObsticalDeactivate(set));
            field.SetValue(w, set);
        }
        // Door and sloww exist only under obsticalOne, which the loop above has already filled.
        Obj("door", w.obsticalOne, false);
        Obj("sloww", w.obsticalOne, false);
        w.bg = Obj("bg", root);
        w.bg.AddComponent<Image>().sprite = Art(art + "bgLevel1");
        // Range(2, 6) covers levels 2 to 7, so bgs[0] is bgLevel2, while level 1's background sits
        // on bg.
        w.bgs = Enumerable.Range(2, 6).Select(level => Art(art + "bgLevel" + level)).ToArray();
        w.middleBgs = Enumerable.Range(2, 6).Select(level => Art(art + "middleLevel" + level)).ToArray();
        w.bgParallaxOne = Obj("bgParallaxOne", root);
        w.bgParallaxTwo = Obj("bgParallaxTwo", root);
        foreach (GameObject layer in new[] { w.bgParallaxOne, w.bgParallaxTwo })
        {
            layer.AddComponent<Image>().sprite = Art(art + layer.name);
            layer.AddComponent<TweenColor>().to = new Color(1f, 0.4f, 0.4f);
        }
        // Jump and slide are bare Images with no SpriteButton, so the tap command cannot press
        // them.
        w.buttonJump = Obj("jump", root);
        w.buttonJump.AddComponent<Image>();
        w.buttonSlide = Obj("slide", root);
        w.buttonSlide.AddComponent<Image>();
        // With a null onClick the booster gets no listener, because Button skips AddListener.
        w.buttonBooster = Button("booster", root, null);
        w.buttonBooster.GetComponent<Image>().sprite = w.enableButtonBoster;
        w.head = Obj("head", root);
        for (int i = 1; i <= 3; i++) w.head.AddComponent<TweenPosition>().to = new Vector3(0, i, 0);
        w.Monster = Enumerable.Range(1, 4).Select(i =>
        {
            GameObject monster = Obj("monster" + i, root, false);
            monster.AddComponent<Image>().sprite = Art(art + "monster" + i);
            monster.AddComponent<AudioSource>().clip = new AudioClip { name = "monster" + i };
            monster.AddComponent<SoundPlay>();
            return monster;
        }).ToArray();
        w.pausePopUp = Obj("pausePopUp", root, false);
        Button("resume", w.pausePopUp, w.ResumeButtonPress);
        Button("restart", w.pausePopUp, w.RestartButtonPress);
        Button("home", w.pausePopUp, w.HomeButtonPress);
        Button("levels", w.pausePopUp, w.LevelSelectionPress);
        w.buttonSound = Button("sound", w.pausePopUp, w.OnSoundButtonClick);
        w.buttonMusic = Button("music", w.pausePopUp, w.OnMusicButtonClick);
        Button("pause", root, w.PauseMenu);
        w.rewardedVideoPopUp = Obj("rewardedVideoPopUp", root, false);
        w.countDown = Label("countDown", w.rewardedVideoPopUp);
        w.countDown.gameObject.AddComponent<TweenScale>().from = Vector3.one * 2f;
        Button("watch", w.rewardedVideoPopUp, w.OnWatchVideoPress);
        w.tutorial = Obj("tutorial", root);
        w.tutorial.AddComponent<Image>();
        w.tutorial.AddComponent<TweenColor>().to = new Color(1f, 1f, 1f, 0f);
        w.isGroundScript = Obj("runner", root).AddComponent<isGround>();
        w.isGroundScript.boy_runner = Obj("boy_runner", w.isGroundScript.gameObject);
        w.isGroundScript.boy_runner.AddComponent<Image>().sprite = Art(art + "runner");
        w.isGroundScript.boy_runner.AddComponent<BoxCollider2D>();
        Obj("Flying", w.isGroundScript.boy_runner, false);
        w.isGroundScript.levelFailedPopUp = Obj("levelFailedPopUp", root, false);
        Button("restart", w.isGroundScript.levelFailedPopUp, w.RestartButtonPress);
        Button("home", w.isGroundScript.levelFailedPopUp, w.HomeButtonPress);
    }

    static void Selection()
    {
        GameObject root = Obj("SelectionScene");
        SelectionScene s = root.AddComponent<SelectionScene>();
        s.sp = Obj("sprite", root).AddComponent<SpriteRenderer>();
        Button("goahead", root, s.GoAhead);
        Button("delay", root, s.Delay);
    }

    static void GamePlay()
    {
        GameObject root = Obj("GamePlayScene");
        Button("play", root, root.AddComponent<Gameplay>().Play);
        root.AddComponent<DummyScene>();
    }

    /// <summary>
    /// A null parent leaves a root object; SetActive sets only the object's own flag, so an active
    /// child under an inactive parent is still hidden.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    /// <summary>An Image with a SpriteButton whose tap calls onClick, as a button wired in the editor.</summary>
    static GameObject Button(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        GameObject button = Obj(name, parent, active);
        button.AddComponent<Image>();
        SpriteButton tappable = button.AddComponent<SpriteButton>();
        if (onClick != null) tappable.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Binds the named instance method to target; a name with no parameterless void method throws
    /// ArgumentException while the scene is built.
    /// </summary>
    static UnityAction Handler(object target, string method) =>
        (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);

    /// <summary>
    /// GetField sees only public fields and returns null for any other name, so a wrong name fails
    /// with NullReferenceException.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>Gives every empty sprite and clip field a blank placeholder named after it.</summary>
    static void Placeholders(object target, string art)
    {
        // Public fields only, and only those still null, so values already assigned stay; a Sprite
        // gets the art prefix and an AudioClip does not: with art girl, a Sprite field x becomes
        // girlx while a clip field y stays y.
        foreach (FieldInfo field in target.GetType().GetFields().Where(f => f.GetValue(target) == null))
        {
            if (field.FieldType == typeof(Sprite)) field.SetValue(target, Art(art + field.Name));
            if (field.FieldType == typeof(AudioClip)) field.SetValue(target, new AudioClip { name = field.Name });
        }
    }
}
