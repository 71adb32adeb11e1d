/*
 * Checks components driven by timers, PlayerPrefs flags, on-screen text and input. Tests set
 * fields with Add callbacks or Engine.Set, advance time with Engine.Step or Engine.Run, and assert
 * on active flags, text, PlayerPrefs, logs and Engine.LoadedScenes. Timed effects are checked on
 * both sides of the expected moment, for example 1.9 s and 2.1 s around a 2 s delay. Engine.Reset
 * and PlayerPrefs.DeleteAll let one test simulate several sessions in a row.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FlagsAndSceneTests : EngineTest
{
    /// <summary>
    /// Loads the scene, then steps once, so components that react to the new scene have run before
    /// the asserts.
    /// </summary>
    static void Load(string scene) { SceneManager.LoadScene(scene); Engine.Step(); }
    /// <summary>
    /// Angle in degrees between the rotation and identity; zero means the object has not turned.
    /// </summary>
    static float Angle(Transform t) => Quaternion.Angle(t.rotation, Quaternion.identity);

    [Fact] // A29
    public void MakeChildrenVisibleAfterDelay_ShowsHiddenChildrenAgainWithinMaxDelay()
    {
        var parent = Obj("Parent");
        var kids = new[] { Obj("A"), Obj("B") };
        foreach (var k in kids) k.transform.SetParent(parent.transform);
        // minDelay 1 and maxDelay 2 bound the wait. Each round waits 2.05 s, just past the
        // maximum.
        Add<MakeChildrenVisibleAfterDelay>(parent, m => { Engine.Set(m, "minDelay", 1f); Engine.Set(m, "maxDelay", 2f); });
        Engine.Step();
        // Three rounds show that the component keeps rescheduling, not only reacting once.
        for (int i = 0; i < 3; i++)
        {
            foreach (var k in kids) k.SetActive(false);
            Engine.Run(2.05f);
            Assert.All(kids, k => Assert.True(k.activeSelf));
        }
    }

    [Fact] // A30
    public void MakeInvisibleAfterTime_HidesTargetAndUnmutesAfterDelay()
    {
        var target = Obj("Target");
        var audio = Add<AudioSource>("Audio", a => a.mute = true);
        // Both effects are checked before the 2 s delay, at 1.9 s, and after it, at 2.1 s.
        Add<MakeInvisibleAfterTime>("M", m => { m.targetObject = target; m.audioSource = audio; m.delay = 2; });
        Engine.Run(1.9f);
        Assert.True(target.activeSelf && audio.mute);
        Engine.Run(0.2f);
        Assert.False(target.activeSelf || audio.mute);
    }

    [Fact] // A31
    public void MakeObjectInvisible_OnEnableHidesOrShowsByTheSavedFlag()
    {
        var o = Obj("O");
        PlayerPrefs.SetInt("NewSaveGameObjectInvisible", 1);
        var m = Add<MakeObjectInvisible>("M", x => x.objectToMakeInvisible = o);
        // No step is needed: the object is already hidden when Add returns.
        Assert.False(o.activeSelf);
        PlayerPrefs.SetInt("NewSaveGameObjectInvisible", 0);
        // Disabling and re-enabling the component makes it read the flag again; 0 now shows the
        // object.
        m.enabled = false;
        m.enabled = true;
        Assert.True(o.activeSelf);
    }

    [Fact] // A32
    public void MakeSpriteTransparent_SetsTheSpriteAlpha()
    {
        var sprite = Add<SpriteRenderer>("Sprite", s => s.color = new Color(1, 0.5f, 0, 1));
        Add<MakeSpriteTransparent>("M", m => { m.spriteRenderer = sprite; m.transparency = 0.3f; });
        Engine.Step();
        // Only alpha changes, to 0.3; the red, green and blue channels keep their values.
        Assert.Equal(new Color(1, 0.5f, 0, 0.3f), sprite.color);
    }

    [Fact] // A33
    public void NoteOfBooksVisibility_TwoOfEightShowsTheObjects()
    {
        var text = Text("1/8 Note of Books");
        var objs = new[] { Obj("A", false), Obj("B", false) };
        Add<NoteOfBooksVisibility>("N", n => { n.textToDetect = text; n.objectsToMakeVisible = objs.ToList(); });
        Engine.Step();
        Assert.All(objs, o => Assert.False(o.activeSelf));
        text.text = "2/8 Note of Books";
        Engine.Step();
        // "1/8" leaves both objects hidden and "2/8" shows both.
        Assert.All(objs, o => Assert.True(o.activeSelf));
    }

    [Fact] // A34
    public void TextChecker_HidesTargetAtStartAndShowsItOnEightOfEight()
    {
        var text = Text("7/8 Note of Books");
        var target = Obj("Target");
        Add<TextChecker>("T", t => { t.textToCheck = text; t.targetObject = target; });
        Engine.Step();
        Assert.False(target.activeSelf);
        text.text = "8/8 Note of Books";
        Engine.Step();
        Assert.True(target.activeSelf);
    }

    [Fact] // A35
    public void TextUpdateController_WritesTheValueForEachNoteCount()
    {
        var monitor = Text("2/8 Note of Books");
        var update = Text("x");
        Add<TextUpdateController>("T", t => { t.textToMonitor = monitor; t.textToUpdate = update; });
        Engine.Step();
        // At 2/8 the update text is left as "x".
        Assert.Equal("x", update.text);
        // Counts 3 to 8 map to these strings by index n - 3; for example "5/8" gives expected[2],
        // which is "1.4".
        var expected = new[] { "2", "1.7", "1.4", "1", "0.7", "0.5" };
        for (int n = 3; n <= 8; n++)
        {
            monitor.text = n + "/8 Note of Books";
            Engine.Step();
            Assert.Equal(expected[n - 3], update.text);
        }
    }

    [Fact] // A36
    public void RandomVisibilityController_ShowsObjectsAgainEvery10To30Seconds()
    {
        var objs = new[] { Obj("A", false), Obj("B", false) };
        Add<RandomVisibilityController>("R", r => r.objectsToControl = objs.ToList());
        Engine.Step();
        // The first step already shows the objects.
        Assert.All(objs, o => Assert.True(o.activeSelf));
        foreach (var o in objs) o.SetActive(false);
        // After hiding them, they are still hidden at 9.9 s and shown again by 30.1 s.
        Engine.Run(9.9f);
        Assert.All(objs, o => Assert.False(o.activeSelf));
        Engine.Run(20.2f);
        Assert.All(objs, o => Assert.True(o.activeSelf));
        foreach (var o in objs) o.SetActive(false);
        // They reappear within 30.1 s a second time, so the timer repeats.
        Engine.Run(30.1f);
        Assert.All(objs, o => Assert.True(o.activeSelf));
    }

    [Fact] // A37
    public void SaveAndLoadStatePairs_FlagSetOnItsSceneShowsTheObjectLater()
    {
        // Each tuple holds a saving component, the matching loading component, the scene that sets
        // the flag and the PlayerPrefs key it writes.
        var pairs = new (Type save, Type load, string scene, string key)[]
        {
            (typeof(SaveStateOnEnter), typeof(LoadSEtateInAnotherScene), "Secret", "WasInSecretScene"),
            (typeof(SaveStateEOEnEnter), typeof(LoadSEtateInAnotEherEScEene), "Secret", "WasInSEecretScene"),
            (typeof(SaveStateEEOnEnter), typeof(LoadSEtateInAnotEherEScene), "FightJaldBefore", "FaughtRald"),
            (typeof(SaveStateSOnEnter), typeof(LoadSEtateInAnotherEScene), "FightRald", "FaughtBald"),
            (typeof(SaveStatEeEEOnEnter), typeof(LoadSEtateInEAnotherScene), "GameOver", "YouDiedNObigsuprise"),
        };
        foreach (var (save, load, scene, key) in pairs)
        {
            // Engine and prefs are cleared each round, so one pair's flag cannot show another
            // pair's object.
            Engine.Reset();
            PlayerPrefs.DeleteAll();
            var shown = Obj("Shown");
            // The loader object stays inactive until its visible object is assigned, so it has the
            // reference by the time it activates.
            var loader = Obj("Loader", false);
            Engine.Set(loader.AddComponent(load), "persistentVisibleObject", shown);
            loader.SetActive(true);
            Obj("Saver").AddComponent(save);
            // Loading School before the flag scene leaves the object hidden and the key at 0; the
            // type name labels any failure.
            Load("School");
            Assert.False(shown.activeSelf, load.Name);
            Assert.Equal(0, PlayerPrefs.GetInt(key));
            // Visiting the pair's scene writes 1 to the key, and the next School load shows the
            // object.
            Load(scene);
            Assert.Equal(1, PlayerPrefs.GetInt(key));
            Load("School");
            Assert.True(shown.activeSelf, load.Name);
        }
    }

    [Fact] // A38
    public void STAck_ShowsTheObjectOnceAfterACrashAndClearsTheFlag()
    {
        var o = Obj("O", false);
        PlayerPrefs.SetInt("CrashOccurred", 1);
        Add<STAck>("S", s => s.objectToActivate = o);
        Engine.Step();
        Assert.True(o.activeSelf);
        // The default of 1 passed to GetInt means a result of 0 proves the key is stored as 0, not
        // just missing.
        Assert.Equal(0, PlayerPrefs.GetInt("CrashOccurred", 1));
        // With the flag cleared, a second STAck hides the same object again.
        Add<STAck>("S2", s => s.objectToActivate = o);
        Engine.Step();
        Assert.False(o.activeSelf);
    }

    [Fact] // A39
    public void ScoreScript_EndlessModeShowsTheNotebookScore()
    {
        PlayerPrefs.SetString("CurrentMode", "story");
        var story = Obj("Story", false);
        Add<ScoreScript>("S1", s => { s.scoreText = story; s.text = Text(); });
        Engine.Step();
        // In story mode the panel stays hidden.
        Assert.False(story.activeSelf);
        PlayerPrefs.SetString("CurrentMode", "endless");
        PlayerPrefs.SetInt("CurrentBooks", 5);
        var panel = Obj("Panel", false);
        var text = Text();
        Add<ScoreScript>("S2", s => { s.scoreText = panel; s.text = text; });
        Engine.Step();
        Assert.True(panel.activeSelf);
        // In endless mode the panel shows and the text reads the CurrentBooks value of 5.
        Assert.Equal("Score:\n5 Notebooks", text.text);
    }

    [Fact] // A40
    public void SecretScript_LoadSceneLoadsSecret()
    {
        Add<SecretScript>("S").LoadScene();
        Engine.Step();
        Assert.Equal(new[] { "Secret" }, Engine.LoadedScenes);
        Assert.Equal("Secret", SceneManager.GetActiveScene().name);
    }

    [Fact] // A41
    public void TextToSliderUpdater_SliderFollowsTextAndZeroLoadsTheScene()
    {
        var text = Text("40");
        var slider = Add<Slider>("Slider", s => { s.maxValue = 100; s.value = 100; });
        Add<TextToSliderUpdater>("U", u => { u.targetSlider = slider; u.targetText = text; });
        Add<SliderSceneChanger>("C", c => { c.slider = slider; c.sceneName = "GameOver"; });
        Engine.Step();
        Assert.Equal(40, slider.value);
        text.text = "abc";
        Engine.Step();
        // Non-numeric text keeps the slider at 40, logs an error and loads nothing.
        Assert.Equal(40, slider.value);
        Assert.Contains("Error: Text is not a valid integer: abc", Engine.Logs);
        Assert.Empty(Engine.LoadedScenes);
        text.text = "0";
        Engine.Step();
        Assert.Equal(0, slider.value);
        // Text "0" moves the slider to 0, and the scene changer loads GameOver exactly once.
        Assert.Equal("GameOver", Engine.LoadedScenes.Single());
    }

    [Fact] // A42
    public void SmoothMovement_BobsWithinMoveDistanceOfItsStartHeight()
    {
        var go = Obj("Bob");
        go.transform.position = new Vector3(1, 5, 2);
        Add<SmoothMovement>(go, m => Engine.Set(m, "moveDistance", 2f));
        // The bob starts at y = 5 with moveDistance 2, so over 350 steps y should reach about 3
        // and about 7.
        float min = 5, max = 5;
        for (int i = 0; i < 350; i++)
        {
            Engine.Step();
            min = Math.Min(min, go.transform.position.y);
            max = Math.Max(max, go.transform.position.y);
        }
        Assert.InRange(min, 3f, 3.05f);
        Assert.InRange(max, 6.95f, 7f);
        // Scaling by (1, 0, 1) drops y, which checks that x and z never moved.
        Assert.Equal(new Vector3(1, 0, 2), Vector3.Scale(go.transform.position, new Vector3(1, 0, 1)));
    }

    /// <summary>
    /// Parents the given sources under the audio object and takes clip 1 and clip 2 from the first
    /// two. With no sources, the ?. gives null clips. Steps once, then starts the game.
    /// </summary>
    static StartButton Button(StartButton.Mode mode, AudioSource[] sources = null)
    {
        var audio = Obj("Audio");
        foreach (var s in sources ?? new AudioSource[0]) s.transform.SetParent(audio.transform);
        var b = Add<StartButton>("Start", s => { s.currentMode = mode; s.audioObject = audio; s.audioClip1 = sources?[0].clip; s.audioClip2 = sources?[1].clip; });
        Engine.Step();
        b.StartGame();
        return b;
    }

    [Fact] // A43
    public void StartButton_StoryLoadsSchoolAfter169sEscapeAtOnceEndlessOnce()
    {
        // Each source plays its own 300 s clip, so none stops by itself during the test.
        var sources = new[] { "c1", "c2", "other" }.Select(n => Add<AudioSource>(n, a => a.clip = Clip(n, 300))).ToArray();
        foreach (var s in sources) s.Play();
        Button(StartButton.Mode.Story, sources);
        Assert.Equal("story", PlayerPrefs.GetString("CurrentMode"));
        // Starting stops the two sources whose clips the button holds; the third keeps playing.
        Assert.False(sources[0].isPlaying || sources[1].isPlaying);
        Assert.True(sources[2].isPlaying);
        // Story mode loads School between 168.9 s and 169.1 s.
        Engine.Run(168.9f);
        Assert.Empty(Engine.LoadedScenes);
        Engine.Run(0.2f);
        Assert.Equal("School", Engine.LoadedScenes.Single());
        Engine.Reset();
        Button(StartButton.Mode.Story);
        // Escape loads School after one step, and no second load follows in the next 170 s.
        Engine.KeyDown(KeyCode.Escape);
        Engine.Step();
        Assert.Equal("School", Engine.LoadedScenes.Single());
        Engine.Run(170);
        Assert.Single(Engine.LoadedScenes);
        Engine.Reset();
        Button(StartButton.Mode.Endless);
        Assert.Equal("endless", PlayerPrefs.GetString("CurrentMode"));
        // Endless mode loads School exactly once within 170 s.
        Engine.Run(170);
        Assert.Equal("School", Engine.LoadedScenes.Single());
    }

    [Fact] // A44
    public void TextChangeAfterDelay_ChangesTextAndShowsHealthbar()
    {
        var text = Text("old");
        var bar = Obj("Healthbar", false);
        Add<TextChangeAfterDelay>(text.gameObject, t => { t.delayTime = 2; t.newText = "10"; t.Healthbar = bar; });
        // The text is unchanged at 1.9 s. At 2.1 s it reads "10" and the health bar is shown.
        Engine.Run(1.9f);
        Assert.Equal("old", text.text);
        Engine.Run(0.2f);
        Assert.Equal("10", text.text);
        Assert.True(bar.activeSelf);
    }

    [Fact] // A45
    public void TextMeshProValueSaver_LoadsSavesEvery5sAndOnQuit()
    {
        var text = Text();
        var saved = Obj("Saved", false);
        Add<TextMeshProValueSaver>("S", s => { s.textMeshPro = text; s.gameobjectSave = saved; });
        Engine.Step();
        // With no saved value, the text starts as "ATLAS BUCKS: 0".
        Assert.Equal("ATLAS BUCKS: 0", text.text);
        text.text = "ATLAS BUCKS: 3.75";
        // No save has happened at 4.8 s. At 5 s only the number after the prefix is stored and the
        // saved marker shows.
        Engine.Run(4.8f);
        Assert.False(PlayerPrefs.HasKey("SavedTextValue") || saved.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal("3.75", PlayerPrefs.GetString("SavedTextValue"));
        Assert.True(saved.activeSelf);
        text.text = "ATLAS BUCKS: 4";
        // Quitting saves the current value "4" without waiting for the timer.
        Application.Quit();
        Assert.Equal("4", PlayerPrefs.GetString("SavedTextValue"));
        Engine.Reset();
        var next = Text();
        // After a reset, a new saver loads the stored value back into its text.
        Add<TextMeshProValueSaver>("S", s => { s.textMeshPro = next; s.gameobjectSave = Obj("Saved"); });
        Engine.Step();
        Assert.Equal("ATLAS BUCKS: 4", next.text);
    }

    [Fact] // A46
    public void TextUnderliner_UnderlineAndUnunderlineSetTheFontStyle()
    {
        var u = Add<TextUnderliner>("U", x => x.text = Text("Play"));
        u.Underline();
        Assert.Equal(FontStyles.Underline, u.text.fontStyle);
        u.Ununderline();
        Assert.Equal(FontStyles.Normal, u.text.fontStyle);
    }

    [Fact] // A47
    public void WarningScreenScript_AnyKeyShowsCanvasAndHidesItself()
    {
        var canvas = Obj("Canvas", false);
        var w = Add<WarningScreenScript>("Warning", x => x.Canvas = canvas);
        // The canvas stays hidden during a second with no key pressed.
        Engine.Run(1);
        Assert.False(canvas.activeSelf);
        Engine.KeyDown(KeyCode.Space);
        Engine.Step();
        Assert.True(canvas.activeSelf);
        Assert.False(w.gameObject.activeSelf);
    }

    [Fact] // A48
    public void WarpAndSpin3D_TurnsAndPulsesItsScale()
    {
        // With warpMagnitude 0.3, the x scale swings between about 0.7 and 1.3 over 200 steps,
        // while the object also turns.
        var w = Add<WarpAndSpin3D>("W", x => x.warpMagnitude = 0.3f);
        float min = 1, max = 1;
        for (int i = 0; i < 200; i++)
        {
            Engine.Step();
            min = Math.Min(min, w.transform.localScale.x);
            max = Math.Max(max, w.transform.localScale.x);
        }
        Assert.InRange(min, 0.7f, 0.71f);
        Assert.InRange(max, 1.29f, 1.3f);
        Assert.True(Angle(w.transform) > 1);
    }

    [Fact] // A49
    public void GlitchEffects_TwitchAwayAndEaseBackWithTintWhileTwitching()
    {
        // A fixed random seed makes the twitch timing and angles repeat from run to run.
        UnityEngine.Random.InitState(1);
        var g = Add<glitchEffect>("G", x => x.twitchInterval = 2);
        var renderer = Add<MeshRenderer>("T", r => r.material = new Material());
        // This variant reads its interval from the text "2" and gets red as its only tint.
        var t = Add<GliTtchEffect>(renderer.gameObject, x => { x.twitchIntervalText = Text("2"); x.glitchColors = new[] { Color.red }; });
        // Nothing has turned at 1.9 s. By 2.5 s both objects have twitched and the material is
        // red.
        Engine.Run(1.9f);
        Assert.Equal(0, Angle(t.transform), 3);
        Engine.Run(0.6f);
        Assert.True(Angle(g.transform) > 1 && Angle(t.transform) > 1);
        Assert.Equal(Color.red, renderer.material.color);
        // By 5 s both objects are back within half a degree of identity and the tint is white
        // again.
        Engine.Run(2.5f);
        Assert.True(Angle(g.transform) < 0.5f && Angle(t.transform) < 0.5f);
        Assert.Equal(Color.white, renderer.material.color);
        // Non-numeric interval text logs an error on the next step.
        t.twitchIntervalText.text = "abc";
        Engine.Step();
        Assert.Contains("Error: Invalid twitch interval text. Please ensure it's a valid number.", Engine.Logs);
    }

    [Fact] // A50
    public void YouWonScript_LoadsNextSceneAfter23Seconds()
    {
        Add<YouWonScript>("Y", y => y.nextSceneName = "Menu");
        // The next scene loads between 22.9 s and 23.1 s.
        Engine.Run(22.9f);
        Assert.Empty(Engine.LoadedScenes);
        Engine.Run(0.2f);
        Assert.Equal("Menu", Engine.LoadedScenes.First());
    }

    [Fact] // A51
    public void CameraFOVController_LeftShiftWidensFovAndSpeedsAnimator()
    {
        var cam = Add<Camera>("Cam");
        var anim = Add<Animator>("Anim");
        Add<CameraFOVController>("F", f => { f.playerCamera = cam; f.playerAnimator = anim; });
        Engine.Step();
        Engine.KeyDown(KeyCode.LeftShift);
        // Holding LeftShift for 3 s brings the field of view near 80 and the animator speed near
        // 2.
        Engine.Run(3);
        Assert.InRange(cam.fieldOfView, 79, 80);
        Assert.InRange(anim.speed, 1.95f, 2);
        Engine.KeyUp(KeyCode.LeftShift);
        // Releasing it for 3 s returns both values near 60 and 1.
        Engine.Run(3);
        Assert.InRange(cam.fieldOfView, 60, 61);
        Assert.InRange(anim.speed, 1, 1.05f);
    }

    [Fact] // A52
    public void EventScript2_AfterTwoOfEightARandomEventShowsPlaysAndHidesThenAnother()
    {
        // Seed 0 fixes which event comes first, so the test can expect the Faldi event.
        UnityEngine.Random.InitState(0);
        var e = Add<EventScript2>("Events", s =>
        {
            // Reflection gives every public GameObject field a new object and every AudioClip
            // field a 5 s clip.
            foreach (var f in typeof(EventScript2).GetFields())
                if (f.FieldType == typeof(GameObject)) f.SetValue(s, Obj(f.Name));
                else if (f.FieldType == typeof(AudioClip)) f.SetValue(s, Clip(f.Name, 5));
            s.audioSource = Add<AudioSource>("Source");
            s.textMeshPro = Text("1/8 Note of Books");
        });
        Engine.Step();
        // At 1/8 the first event object is hidden after one step.
        Assert.False(e.faldiObject1.activeSelf);
        e.textMeshPro.text = "2/8 Note of Books";
        Func<string[]> starts = () => Engine.Logs.Where(l => l.StartsWith("Log: Starting")).ToArray();
        // Steps until n "Log: Starting" messages exist, stopping after 8000 steps.
        void Until(int n) { for (int i = 0; i < 8000 && starts().Length < n; i++) Engine.Step(); }
        Until(1);
        Assert.Equal("Log: Starting Faldi Event", starts()[0]);
        Assert.True(e.faldiObject1.activeSelf && e.faldiObject2.activeSelf);
        Assert.True(e.audioSource.isPlaying);
        Assert.Same(e.faldiAudioClip, Engine.Played.Last());
        // 5.1 s after the event starts, its 5 s clip is over and both objects are hidden.
        Engine.Run(5.1f);
        Assert.False(e.faldiObject1.activeSelf || e.faldiObject2.activeSelf);
        Until(2);
        // The second event's start message differs from the first's.
        Assert.NotEqual(starts()[0], starts()[1]);
    }

    [Fact] // A53
    public void TeleportManager_SendsPlayerAndBaldiToTheMazeAndBack()
    {
        // Creates a point transform at (x, 0, 0).
        Transform Point(float x) { var p = Obj("P").transform; p.position = new Vector3(x, 0, 0); return p; }
        var player = Obj("Player");
        var baldi = Obj("Baldi");
        var go = Obj("TM");
        go.AddComponent<AudioSource>();
        var sound = Clip("teleport", 1);
        Add<TeleportManager>(go, t =>
        {
            t.player = player; t.baldi = baldi; t.teleportSound = sound; t.teleportDuration = 6;
            t.playerTeleportPointToMaze = Point(10); t.baldiTeleportPointToMaze = Point(20);
            t.playerTeleportPointToSchool = Point(1); t.baldiTeleportPointToSchool = Point(2);
        });
        // Nothing moves for 9.9 s. By 15.1 s both characters are at their maze points and the
        // sound has played.
        Engine.Run(9.9f);
        Assert.Equal(Vector3.zero, player.transform.position);
        Engine.Run(5.2f);
        Assert.Equal(10, player.transform.position.x);
        Assert.Equal(20, baldi.transform.position.x);
        Assert.Contains(sound, Engine.Played);
        // After teleportDuration, 6 s, both are back at their school points.
        Engine.Run(6);
        Assert.Equal(1, player.transform.position.x);
        Assert.Equal(2, baldi.transform.position.x);
    }

    [Fact] // A30, A32, A37, A43, A44
    public void MissingReferences_LogTheirErrorsAndWarnings()
    {
        // Each component here lacks a reference it needs.
        Add<MakeInvisibleAfterTime>("M", m => m.delay = 0.1f);
        Add<MakeSpriteTransparent>("S", m => m.spriteRenderer = null);
        Add<TextChangeAfterDelay>("T", t => t.delayTime = 0.1f);
        Add<LoadSEtateInAnotherScene>("L");
        Add<StartButton>("B").StartGame();
        // Loading School makes the loader report its missing object. The 0.2 s run passes the 0.1
        // s delays.
        Load("School");
        Engine.Run(0.2f);
        // Both lists are sorted, so only the set of messages is compared, not their order.
        Assert.Equal(new[] { "Warning: Audio object is not assigned.", "Error: SpriteRenderer is not assigned!", "Error: Persistent Visible Object is not assigned.",
            "Error: Target GameObject reference is missing.", "Error: AudioSource reference is missing.", "Warning: TextMeshPro component not found." }.Order(), Engine.Logs.Order());
    }
}
