/*
 * Drives timer, text, audio and scene-flow components through the shared test base, mostly one
 * component per test. Each test sets a component's fields before it activates, advances the engine
 * by single steps or timed runs, and checks recorded effects: loaded scene names, played clips,
 * quit requests, log lines, saved preferences, object activity and text. Most timed checks pair an
 * assertion just before a deadline with one just after it, so both an early and a late trigger
 * fail. Tests that create files or folders delete them afterwards, and the ban-timer test waits in
 * real time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimeAndTextTests : EngineTest
{
    static AudioSource Source() => Add<AudioSource>("Source");
    /// <summary>
    /// activeSelf reads only each object's own flag, not whether a parent is active.
    /// </summary>
    static void Active(bool expected, params GameObject[] objects) => Assert.All(objects, o => Assert.Equal(expected, o.activeSelf));

    [Fact] // A1
    public void AntiCheatChecker_LoadsTheSceneOnlyWhenTheFlagIsSet()
    {
        Add<AntiCheatChecker>("Off", a => a.sceneToLoad = "Banned");
        Engine.Step();
        Assert.Empty(Engine.LoadedScenes);
        PlayerPrefs.SetInt("AntiCheatActive", 1);
        // The flag is set before this second checker is added. The single-entry list shows that
        // the first checker, which started while the flag was unset, does not load a scene on the
        // later step.
        Add<AntiCheatChecker>("On", a => a.sceneToLoad = "Banned");
        Engine.Step();
        Assert.Equal(new[] { "Banned" }, Engine.LoadedScenes);
    }

    [Fact] // A2
    public void FolderChecker_AListedFolderSetsTheFlagPlaysTheSoundAndQuitsLater()
    {
        // A GUID-based name ensures no folder of that name exists beside the data folder until the
        // test creates one, so repeated runs cannot collide.
        string name = "cheat-" + Guid.NewGuid().ToString("N"), dir = Path.Combine(Engine.DataPath, "..", name);
        var clip = Clip("quit", 2);
        Add<FolderChecker>("None", f => { f.folderNames = new List<string> { name }; f.quitSound = clip; });
        // With the folder absent, two seconds pass with no flag saved and no sound played.
        Engine.Run(2);
        Assert.Equal(0, PlayerPrefs.GetInt("AntiCheatActive"));
        Assert.Empty(Engine.Played);
        Directory.CreateDirectory(dir);
        try
        {
            // The list starts with a name that does not exist, so finding the folder here shows
            // that entries after the first are checked too.
            Add<FolderChecker>("Found", f => { f.folderNames = new List<string> { "absent-" + name, name }; f.quitSound = clip; });
            Engine.Step();
            Assert.Equal(1, PlayerPrefs.GetInt("AntiCheatActive"));
            Assert.Equal(new[] { clip }, Engine.Played);
            // Detection happens on the step above. No quit has arrived about 1.2 s later, but one
            // has by about 1.4 s. That window is shorter than the 2-second clip.
            Engine.Run(1.2f);
            Assert.Equal(0, Engine.QuitRequests);
            Engine.Run(0.2f);
            Assert.Equal(1, Engine.QuitRequests);
        }
        finally { Directory.Delete(dir); }
    }

    [Fact] // A2
    public void FolderChecker_WithoutAQuitSoundSavesTheFlagLogsAnErrorAndQuitsAtOnce()
    {
        string name = "cheat-" + Guid.NewGuid().ToString("N"), dir = Path.Combine(Engine.DataPath, "..", name);
        Directory.CreateDirectory(dir);
        try
        {
            // With no quitSound, three seconds bring the saved flag, the error line and exactly
            // one quit request.
            Add<FolderChecker>("Found", f => f.folderNames = new List<string> { name });
            Engine.Run(3);
            Assert.Equal(1, PlayerPrefs.GetInt("AntiCheatActive"));
            Assert.Contains("Error: Quit sound not assigned in the inspector.", Engine.Logs);
            Assert.Equal(1, Engine.QuitRequests);
        }
        finally { Directory.Delete(dir); }
    }

    [Fact] // A3
    public void CountdownTim2er_StartsATenMinuteBanAndLiftsItWhenTheSavedTargetPasses()
    {
        PlayerPrefs.SetInt("TimerEnded", 1);
        var text = Text();
        var fresh = Add<CountdownTim2er>("Fresh", c => c.timerText = text);
        Engine.Step();
        // Just under 600 s remain when the text is read, which shows as 09:59.
        Assert.Equal("Time Left Until Unban: 09:59", text.text);
        Assert.Equal(0, PlayerPrefs.GetInt("TimerEnded"));
        // TargetTime is saved as the string form of DateTime.ToBinary, so it is read back with
        // long.Parse and DateTime.FromBinary. The 598–600 s window allows for time passed since it
        // was saved.
        Assert.InRange(DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("TargetTime"))) - DateTime.Now, TimeSpan.FromSeconds(598), TimeSpan.FromSeconds(600));
        // Deactivating the first timer leaves only the second one to react to the new saved
        // target.
        fresh.gameObject.SetActive(false);
        PlayerPrefs.SetInt("AntiCheatActive", 1);
        PlayerPrefs.SetString("TargetTime", DateTime.Now.AddSeconds(1.5).ToBinary().ToString());
        Add<CountdownTim2er>("Saved", c => c.timerText = text);
        Engine.Step();
        Assert.Equal("Time Left Until Unban: 00:01", text.text);
        Assert.Equal(0, Engine.QuitRequests);
        // Thread.Sleep is needed because the target is a wall-clock DateTime. Sleeping 1.6 s
        // passes the 1.5 s target, and a second of engine time then lets the timer see that the
        // target has passed.
        System.Threading.Thread.Sleep(1600);
        Engine.Run(1);
        Assert.Equal(0, PlayerPrefs.GetInt("AntiCheatActive"));
        Assert.Equal(1, PlayerPrefs.GetInt("TimerEnded"));
        Assert.Equal(1, Engine.QuitRequests);
    }

    [Fact] // A4
    public void AudioDelay_PlaysTheClipAfterTheDelayAndWarnsWithoutOne()
    {
        var clip = Clip("late", 1);
        var go = Obj("Delay");
        var source = go.AddComponent<AudioSource>();
        Add<AudioDelay>(go, d => { d.audioClip = clip; d.delayTime = 2; });
        var none = Obj("NoClip");
        none.AddComponent<AudioSource>();
        Add<AudioDelay>(none, d => d.delayTime = 2);
        // After 1.9 s nothing has played; by 2.1 s the clip has played once. The object without a
        // clip plays nothing and only logs the warning.
        Engine.Run(1.9f);
        Assert.Empty(Engine.Played);
        Engine.Run(0.2f);
        Assert.Equal(new[] { clip }, Engine.Played);
        Assert.True(source.isPlaying);
        Assert.Contains("Warning: Audio clip or AudioSource component not assigned.", Engine.Logs);
    }

    [Fact] // A5
    public void AutoDeactivate_DeactivatesTheObject1Point7SecondsAfterEachEnable()
    {
        // The object is still active at 1.66 s and inactive by 1.72 s. Reactivating it restarts
        // the timer, so the same window holds again.
        var go = Add<AutoDeactivate>("Flash").gameObject;
        Engine.Run(1.66f);
        Assert.True(go.activeSelf);
        Engine.Run(0.06f);
        Assert.False(go.activeSelf);
        go.SetActive(true);
        Engine.Run(1.66f);
        Assert.True(go.activeSelf);
        Engine.Run(0.06f);
        Assert.False(go.activeSelf);
    }

    [Fact] // A6
    public void BurgerCheck_EightOfEightHidesTheTextAndTheTarget()
    {
        var text = Text("7/8 Burgers");
        var target = Obj("Target");
        Add<BurgerCheck>("Check", b => { b.burgerText = text; b.targetGameObject = target; });
        Engine.Step();
        Active(true, text.gameObject, target);
        // "7/8" leaves both objects active; only the "8/8" text hides the text object and the
        // target.
        text.text = "8/8 Burgers";
        Engine.Step();
        Active(false, text.gameObject, target);
    }

    [Fact] // A7
    public void ButtonClickHandler_AClickClearsTheKeyPlaysTheClipAndQuitsAfterIt()
    {
        PlayerPrefs.SetInt("PlayerTouchedObject", 1);
        var clip = Clip("bye", 2);
        var button = Add<Button>("Button");
        Add<ButtonClickHandler>("Handler", h => { h.button = button; h.audioClip = clip; });
        Engine.Step();
        button.onClick.Invoke();
        // Reading with a default of 1 means a deleted key would read 1, so the assertion passes
        // only if the key is stored as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerTouchedObject", 1));
        Assert.Equal(new[] { clip }, Engine.Played);
        // The quit follows the 2-second clip: none at 1.9 s, one by 2.1 s.
        Engine.Run(1.9f);
        Assert.Equal(0, Engine.QuitRequests);
        Engine.Run(0.2f);
        Assert.Equal(1, Engine.QuitRequests);
    }

    [Fact] // A8
    public void ChangeSceneOnEnter_ReturnLoadsTheSceneAndAnEmptyNameLogsAnError()
    {
        Add<ChangeSceneOnEnter>("Named", c => c.targetSceneName = "Level2");
        Add<ChangeSceneOnEnter>("Empty", c => c.targetSceneName = "");
        // A second without Return loads nothing. On Return, the named component loads Level2 and
        // the empty one logs the error instead.
        Engine.Run(1);
        Assert.Empty(Engine.LoadedScenes);
        Engine.KeyDown(KeyCode.Return);
        Engine.Step();
        Assert.Equal(new[] { "Level2" }, Engine.LoadedScenes);
        Assert.Contains("Error: Target scene name is not set!", Engine.Logs);
    }

    [Fact] // A9
    public void CheckTextAndShowObject_ShowsObjectsPlaysTheClipOnceAndDropsTheBlockage_ThenBidenTimeAtEight()
    {
        var text = Text("0/8 Note of Books");
        GameObject show = Obj("Show", false), cube = Obj("Cube", false), biden = Obj("BidenTime", false), cam = Obj("MoveCam", false), block = Obj("Blockage");
        AudioSource a = Source(), b = Source();
        AudioClip clip = Clip("one", 3), clip2 = Clip("two", 3);
        var check = Add<CheckTextAndShowObject>("Check", c => { c.textToCheck = text; c.objectToShow = show; c.cube = cube; c.BidenTime = biden; c.MoveCam = cam; c.Blockage = block; c.audioSource = a; c.audioSource2 = b; c.specificClip = clip; c.specificClip2 = clip2; });
        Engine.Step();
        Active(false, show, cube, biden, cam);
        // The count rises from 1 to 8. BidenTime and MoveCam must both be active only after the
        // eighth note.
        for (int n = 1; n <= 8; n++)
        {
            text.text = $"{n}/8 Note of Books";
            Engine.Run(0.1f);
            Assert.Equal(n == 8, biden.activeSelf && cam.activeSelf);
        }
        Active(true, show, cube);
        Active(false, block);
        // Across eight text changes clip is recorded once. clip2 is only assigned to the second
        // source and is never recorded as played.
        Assert.Equal(new[] { clip }, Engine.Played);
        Assert.Same(clip2, b.clip);
    }

    [Fact] // A9
    public void CheckTextAndShowObject_MissingAssignmentsLogAnErrorAndDisableIt()
    {
        var text = Text("1/8 Note of Books");
        var show = Obj("Show", false);
        // Only the text and objectToShow are set here. The component must disable itself, leave
        // the object hidden although the text reads 1/8, and log a line starting with "Error: ".
        var check = Add<CheckTextAndShowObject>("Check", c => { c.textToCheck = text; c.objectToShow = show; });
        Engine.Run(1);
        Assert.False(check.enabled);
        Assert.False(show.activeSelf);
        Assert.Contains(Engine.Logs, l => l.StartsWith("Error: "));
    }

    [Fact] // A10
    public void ClickHandlerWithTypewriter_TypesAfterFiveSecondsThenShowsTheObject()
    {
        var text = Text("old");
        var show = Obj("Show", false);
        // Nothing changes during the first five seconds. Typing at 0.25 s per letter shows one
        // letter by 5.4 s, and all three letters of "Hi!" well before 6.4 s, when the object
        // becomes visible.
        Add<ClickHandlerWithTypewriter>("Typer", c => { c.textMeshPro = text; c.objectToShow = show; c.fullText = "Hi!"; c.delay = 0.25f; });
        Engine.Run(5);
        Assert.Equal("old", text.text);
        Engine.Run(0.4f);
        Assert.Equal("H", text.text);
        Assert.False(show.activeSelf);
        Engine.Run(1);
        Assert.Equal("Hi!", text.text);
        Assert.True(show.activeSelf);
    }

    [Fact] // A11
    public void ClickHandlerWithTypewriter2_TypesAtOnceThenHidesTheObject()
    {
        var text = Text("old");
        var show = Obj("Show");
        // The old text is cleared on the first step, with no five-second wait. The object stays
        // visible while typing and is hidden once "Hi!" is complete.
        Add<ClickHandlerWithTypewriter2>("Typer", c => { c.textMeshPro = text; c.objectToShow = show; c.fullText = "Hi!"; c.delay = 0.25f; });
        Engine.Step();
        Assert.Equal("", text.text);
        Engine.Run(0.4f);
        Assert.Equal("H", text.text);
        Assert.True(show.activeSelf);
        Engine.Run(1);
        Assert.Equal("Hi!", text.text);
        Assert.False(show.activeSelf);
    }

    [Fact] // A12
    public void TypewriterEffect_TypesEachStringInTurnAndTheLastStays()
    {
        var text = Text();
        // No timings are set, so the component's defaults apply. The test expects the first letter
        // by 1.15 s, "Ab" by 3 s and "C" by 3.45 s. Ten seconds later the last string remains
        // instead of being cleared.
        Add<TypewriterEffect>("Typer", t => { t.textMeshPro = text; t.textList = new List<string> { "Ab", "Cd" }; });
        Engine.Run(1.15f);
        Assert.Equal("A", text.text);
        Engine.Run(1.85f);
        Assert.Equal("Ab", text.text);
        Engine.Run(0.45f);
        Assert.Equal("C", text.text);
        Engine.Run(10);
        Assert.Equal("Cd", text.text);
    }

    [Fact] // A13
    public void CountdownTimers_ShowMinutesAndSecondsEachSecondThenLoadTheNextScene()
    {
        TextMeshProUGUI a = Text(), b = Text();
        Add<CountdownTimer>("Timer", c => { c.timerText = a; c.nextSceneName = "After260"; });
        Add<CountEdownTimer>("Timer2", c => { c.timerText = b; c.nextSceneName = "After240"; });
        Engine.Run(0.5f);
        // 260 s is 04:20 and 240 s is 04:00. Both displays tick once per second, so after 239.5 s
        // they show 00:21 (260 − 239) and 00:01.
        Assert.Equal(("04:20", "04:00"), (a.text, b.text));
        Engine.Run(1);
        Assert.Equal(("04:19", "03:59"), (a.text, b.text));
        Engine.Run(238);
        Assert.Equal(("00:21", "00:01"), (a.text, b.text));
        Assert.Empty(Engine.LoadedScenes);
        Engine.Run(1);
        // Only the 240-second timer has loaded its scene by 240.5 s. The 260-second one loads by
        // 260.5 s, and the list keeps that order.
        Assert.Equal(new[] { "After240" }, Engine.LoadedScenes);
        Engine.Run(19);
        Assert.Equal("00:01", a.text);
        Engine.Run(1);
        Assert.Equal(new[] { "After240", "After260" }, Engine.LoadedScenes);
    }

    [Fact] // A14
    public void CountdownManager_CountsThreeTwoOneWithClipsThenZeroThenLoads()
    {
        var text = Text();
        var clips = new[] { Clip("c1", 1), Clip("c2", 1), Clip("c3", 1) };
        Add<CountdownManager>("Count", c => { c.countdownText = text; c.countdownAudioClips = clips; c.audioSource = Source(); c.sceneToLoad = "Race"; });
        var seen = new List<string>();
        for (int i = 0; i < 4; i++) { Engine.Run(i == 0 ? 0.5f : 1); seen.Add(text.text); }
        Assert.Equal(new[] { "3", "2", "1", "0" }, seen);
        // Each number n is paired with clips[n − 1], so "3", "2", "1" play clips 2, 1, 0. "0"
        // plays nothing, and the scene loads a second after it.
        Assert.Equal(new[] { clips[2], clips[1], clips[0] }, Engine.Played);
        Assert.Empty(Engine.LoadedScenes);
        Engine.Run(1);
        Assert.Equal(new[] { "Race" }, Engine.LoadedScenes);
    }

    [Fact] // A15
    public void DelayedAction_EnablesTheAnimatorAndShowsTheObjectAfterTheDelay()
    {
        // The animator starts disabled, so enabling it after the 2-second delay can be seen.
        var animator = Add<Animator>("Anim", a => a.enabled = false);
        var show = Obj("Show", false);
        Add<DelayedAction>("Delay", d => { d.delay = 2; d.targetAnimator = animator; d.objectToAppear = show; });
        Engine.Run(1.9f);
        Assert.False(animator.enabled || show.activeSelf);
        Engine.Run(0.2f);
        Assert.True(animator.enabled && show.activeSelf);
    }

    [Fact] // A16
    public void DelayedAction2_At110SecondsSwapsObjectsRestartsAnimatorsAndStopsTheCamera()
    {
        GameObject off = Obj("Off"), on = Obj("On", false), off2 = Obj("Off2"), box = Obj("Textbox");
        Animator a = Add<Animator>("A1"), b = Add<Animator>("A2");
        a.Play("Walk");
        // The camera follows the object that will be hidden, and it must be disabled at the same
        // 110 s mark.
        var cam = Add<CameraScript>("Camera", c => c.player = off);
        Add<DelayedAction2>("Delay", d => { d.objectToDisappear = off; d.objectToAisappear = on; d.objectToPisappear = off2; d.Textbox = box; d.targetAnimator = a; d.targetAnimator2 = b; });
        Engine.Run(109.9f);
        Active(true, off, off2, box);
        Assert.True(cam.enabled);
        Engine.Run(0.2f);
        Active(false, off, off2, box);
        Assert.True(on.activeSelf);
        Assert.False(cam.enabled);
        Assert.True(a.GetCurrentAnimatorStateInfo(0).IsName("Walk"));
        // The animator is still in the Walk state it was put in, but both animators have restarted
        // near the beginning, at normalized time 0 to 0.2.
        Assert.All(new[] { a, b }, x => Assert.InRange(x.GetCurrentAnimatorStateInfo(0).normalizedTime, 0, 0.2f));
    }

    [Fact] // A17
    public void DelayedActions_FadesTheIntroTeleportsThePlayerAndGearsHimUp()
    {
        var image = Add<RawImage>("Image");
        var player = Add<PlayerScript>("Player");
        var target = Obj("Target");
        target.transform.position = new Vector3(10, 0, 5);
        GameObject gun = Obj("MoneyGun", false), counter = Obj("Counter", false);
        Add<DelayedActions>("Intro", d => { d.rawImage = image; d.player = player.gameObject; d.teleportTarget = target; d.MoneyGun = gun; d.Counter = counter; d.audioClip = Clip("intro", 10); });
        // Timeline: the image is fully opaque at 4.9 s, half faded around 5.5 s and clear by 8.9
        // s. At 8.9 s the player has not moved yet.
        Engine.Run(4.9f);
        Assert.Equal(1f, image.color.a);
        Engine.Run(0.6f);
        Assert.InRange(image.color.a, 0.3f, 0.7f);
        Engine.Run(3.4f);
        Assert.Equal(0f, image.color.a);
        Assert.Equal(Vector3.zero, player.transform.position);
        Active(false, gun, counter);
        Engine.Run(0.2f);
        Assert.Equal(target.transform.position, player.transform.position);
        // By 9.1 s the player stands on the target with speeds 30 and 50, and the gun and counter
        // are shown. By 10.6 s the image is opaque again.
        Assert.Equal((30f, 50f), (player.walkSpeed, player.runSpeed));
        Active(true, gun, counter);
        Engine.Run(1.5f);
        Assert.Equal(1f, image.color.a);
    }

    [Fact] // A18, A19
    public void DelayedAppearanceAndVisibility_ShowTheirObjectsAfterTheirDelays()
    {
        GameObject first = Obj("First"), second = Obj("Second"), later = Obj("Later");
        Add<DelayedAppearance>("Appear", d => { d.objectToAppear = first; d.objectToAppear2 = second; });
        Add<DelayedVisibility>("Visible", d => { d.targetObject = later; d.delayTime = 3; });
        Engine.Step();
        // DelayedAppearance hides its objects at start even though they were created active.
        // DelayedVisibility does the same with its target.
        Active(false, first, second, later);
        // Elapsed time runs 2.8, 3.1, 5.3, 5.6, 7.3 and 7.6 s. So the later object appears between
        // 2.8 and 3.1 s, first between 5.3 and 5.6 s, and second between 7.3 and 7.6 s.
        Engine.Run(2.8f);
        Assert.False(later.activeSelf);
        Engine.Run(0.3f);
        Assert.True(later.activeSelf);
        Engine.Run(2.2f);
        Assert.False(first.activeSelf);
        Engine.Run(0.3f);
        Active(true, first);
        Engine.Run(1.7f);
        Active(false, second);
        Engine.Run(0.3f);
        Assert.True(second.activeSelf);
    }

    [Fact] // A20
    public void TimerScript_SavesTheElapsedTimeThatDisplayTimeScriptShows()
    {
        string file = Path.Combine(Engine.PersistentDataPath, "timeData.txt");
        // Removing any leftover file makes the display below show 00:00 when no saved time exists.
        File.Delete(file);
        TextMeshProUGUI timer = Text(), shown = Text(), before = Text();
        Add<DisplayTimeScript>("Before", d => d.timeText = before);
        Engine.Step();
        Assert.Equal("00:00", before.text);
        Add<TimerScript>("Timer", t => t.timeText = timer);
        Engine.Run(65.5f);
        // 65.5 s shows as 01:05 (1 minute, 5 whole seconds), both on screen and in the file. A
        // display created afterwards reads the same value back.
        Assert.Equal("01:05", timer.text);
        Assert.Equal("01:05", File.ReadAllText(file));
        Add<DisplayTimeScript>("After", d => d.timeText = shown);
        Engine.Step();
        Assert.Equal("01:05", shown.text);
        File.Delete(file);
    }

    [Fact] // A21
    public void FullScreenSetter_TurnsFullScreenOn()
    {
        Add<FullScreenSetter>("Screen");
        Engine.Step();
        Assert.True(Screen.fullScreen);
    }

    [Fact] // A22
    public void GameObjectSwitcher_SwapsForThirtySecondsAfterFiveToSixMinutes()
    {
        GameObject a = Obj("A", false), b = Obj("B");
        // A starts hidden and B shown.
        Add<GameObjectSwitcher>("Switch", s => { s.objectA = a; s.objectB = b; });
        while (!a.activeSelf && Time.time < 360) Engine.Step();
        Assert.InRange(Time.time, 300f, 350.1f);
        Assert.False(b.activeSelf);
        // B stays hidden while A is shown. After 30 s the pair swaps back.
        Engine.Run(29.9f);
        Assert.True(a.activeSelf);
        Engine.Run(0.2f);
        Assert.False(a.activeSelf);
        Assert.True(b.activeSelf);
    }

    [Fact] // A23
    public void HandControllerScript_HoldingWasdSetsWalking()
    {
        var hand = Add<Animator>("Hand");
        Add<HandControllerScript>("Hands", h => h.Hand = hand);
        // Each of W, A, S and D sets Walking while held, and one step after release clears it.
        foreach (var key in new[] { KeyCode.W, KeyCode.A, KeyCode.S, KeyCode.D })
        {
            Engine.KeyDown(key);
            Engine.Run(0.1f);
            Assert.True(hand.GetBool("Walking"));
            Engine.KeyUp(key);
            Engine.Step();
            Assert.False(hand.GetBool("Walking"));
        }
    }

    [Fact] // A24
    public void HealthCheck_FiftyHidesTheCeilingAndZeroLoadsTheScene()
    {
        var text = Text("HEALTH: 100");
        var ceiling = Obj("FloorCeiling");
        Add<HealthCheck>("Check", h => { h.healthText = text; h.FloorCeiling = ceiling; h.sceneToLoad = "GameOver"; });
        Engine.Step();
        Assert.True(ceiling.activeSelf);
        // The text keeps the "HEALTH: " prefix. At 50 the ceiling is hidden and nothing loads;
        // only 0 loads GameOver.
        text.text = "HEALTH: 50";
        Engine.Step();
        Assert.False(ceiling.activeSelf);
        Assert.Empty(Engine.LoadedScenes);
        text.text = "HEALTH: 0";
        Engine.Step();
        Assert.Equal(new[] { "GameOver" }, Engine.LoadedScenes);
    }

    [Fact] // A25
    public void HealthTextObserver_ZeroSavesTheFlagsAndLoadsTheSceneOnce()
    {
        PlayerPrefs.SetInt("PlayerTouchedObject", 1);
        var text = Text("100");
        var ceiling = Obj("Ceiling");
        Add<HealthTextObserver>("Observer", h => { h.healthText = text; h.celingfloor = ceiling; h.invisibleSceneName = "Invisible"; });
        Engine.Step();
        Assert.True(ceiling.activeSelf);
        text.text = "50";
        Engine.Step();
        Assert.False(ceiling.activeSelf);
        // A whole second of steps at 0 still loads "Invisible" just once, and it saves
        // PlayerTouchedObject as 0 and the Invisible flag as 1.
        text.text = "0";
        Engine.Run(1);
        Assert.Equal(new[] { "Invisible" }, Engine.LoadedScenes);
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("PlayerTouchedObject", 1), PlayerPrefs.GetInt("NewSaveGameObjectInvisible")));
    }

    [Fact] // A26
    public void HideOnBackspace_ShowsTheHudAndCharactersAndHidesItself()
    {
        var objs = new[] { "Walter", "Baldi", "Dog", "Bob", "Player", "Hud" }.Select(n => Obj(n, false)).ToArray();
        var self = Add<HideOnBackspace>("Intro", h => { h.walter = objs[0]; h.Baldi = objs[1]; h.Dog = objs[2]; h.Bob = objs[3]; h.Player = objs[4]; h.Hud = objs[5]; }).gameObject;
        // For a second without Backspace all six objects stay hidden. On Backspace all of them are
        // shown and the component's own object is hidden.
        Engine.Run(1);
        Active(false, objs);
        Engine.KeyDown(KeyCode.Backspace);
        Engine.Step();
        Active(true, objs);
        Assert.False(self.activeSelf);
    }

    [Fact] // A27
    public void LightIntensityFader_EndsAtMinIntensityAfterTheWaitAndFade()
    {
        var light = Add<Light>("Light", l => l.intensity = 100);
        Add<LightIntensityFader>("Fader", f => { f.targetLight = light; f.minIntensity = 5; });
        // Intensity stays at 100 until 1.4 s, is between 70 and 80 at 2.25 s, and sits exactly at
        // minIntensity 5 by 3.1 s.
        Engine.Run(1.4f);
        Assert.Equal(100f, light.intensity);
        Engine.Run(0.85f);
        Assert.InRange(light.intensity, 70f, 80f);
        Engine.Run(0.85f);
        Assert.Equal(5f, light.intensity);
    }

    [Fact] // A28
    public void MakeBurgersSpawn_ShowsTheChildrenAndZeroOfEightBurgers()
    {
        var text = Text("5/8 Burgers");
        text.gameObject.SetActive(false);
        var parent = Obj("Burgers");
        var kids = new[] { Obj("B1", false), Obj("B2", false) };
        foreach (var k in kids) k.transform.SetParent(parent.transform);
        // The component is added to the parent itself. Its hidden children and the inactive text
        // become active, and the text is reset to "0/8 Burgers".
        Add<MakeBurgersSpawn>(parent, m => m.Burgers = text);
        Engine.Step();
        Active(true, kids);
        Assert.True(text.gameObject.activeSelf);
        Assert.Equal("0/8 Burgers", text.text);
    }
}
