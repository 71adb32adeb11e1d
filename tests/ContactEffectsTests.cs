/*
 * Checks the game's contact-driven scripts: health counters, pickups, doors, teleports, scene
 * changes, quitting and the crash sequence. Each test builds trigger or solid box bodies with Body
 * and fires a contact with Hit. It then asserts on text, active flags, played clips, loaded
 * scenes, saved PlayerPrefs keys and quit requests. Timed effects are checked by running simulated
 * time to just before and just after the expected moment. Scripts that keep their count in a
 * private static field are set first through Count, since that value outlives any single instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using TMPro;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

public class ContactEffectsTests : EngineTest
{
    /// <summary>
    /// Hazards are made at x = 0 and moving bodies at x = 5, apart from each other until Hit brings
    /// them together.
    /// </summary>
    static GameObject Body(string name, float x = 0, bool trigger = false, string tag = "Untagged")
    {
        var g = Obj(name);
        g.tag = tag;
        g.AddComponent<BoxCollider>().isTrigger = trigger;
        g.transform.position = new Vector3(x, 0, 0);
        return g;
    }

    /// <summary>
    /// Moves the body to x - 5 for one step and back to x for the next. Each call therefore makes a
    /// fresh arrival at x, even when the body already rests there from the previous Hit.
    /// </summary>
    static void Hit(GameObject g, float x = 0)
    {
        g.transform.position = new Vector3(x - 5, 0, 0);
        Engine.Step();
        g.transform.position = new Vector3(x, 0, 0);
        Engine.Step();
    }

    /// <summary>
    /// Win32 calls: SetForegroundWindow brings a window to the front, and IsIconic reports whether
    /// it is minimised. The crash test uses them to follow the minimise and restore sequence.
    /// </summary>
    [DllImport("user32.dll")] static extern bool SetForegroundWindow(IntPtr window);
    [DllImport("user32.dll")] static extern bool IsIconic(IntPtr window);

    /// <summary>
    /// Writes T's private static currentHealth through reflection. GetField returns null when T has
    /// no such field, and the SetValue call then throws.
    /// </summary>
    static void Count<T>(int value) => typeof(T).GetField("currentHealth", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

    [Fact] // B15
    public void HealthController_HitTakesTheAmountOncePerCooldownAndZeroLoadsGameOver()
    {
        var text = Text();
        // Starting health is 7, and each hit takes 5.
        Add<HealthController>(Body("Hazard", 0, true), h => { h.healthText = text; h.startingHealth = 7; h.gameOverSceneName = "Over"; });
        var p = Body("Player", 5, tag: "Player");
        // 7 becomes 2.
        Hit(p);
        Assert.Equal("HEALTH: 2", text.text);
        // A hit straight after does nothing, because the hazard is on cooldown.
        Hit(p);
        Assert.Equal("HEALTH: 2", text.text);
        // After 2 s the next hit takes 5 again. The text shows 0, not -3, and the game-over scene
        // loads.
        Engine.Run(2);
        Hit(p);
        Assert.Equal("HEALTH: 0", text.text);
        Assert.Equal(new[] { "Over" }, Engine.LoadedScenes);
    }

    [Fact] // B15
    public void HealthDecreaseOnHit_EachDamageDealerCollisionTakesTheAmountDownToZero()
    {
        var text = Text();
        Add<HealthDecreaseOnHit>(Body("Player"), h => { h.healthText = text; h.initialHealth = 8; });
        var d = Body("Dealer", 5, tag: "DamageDealer");
        // A body without the DamageDealer tag leaves health at 8.
        Hit(Body("Other", 5));
        Assert.Equal("HEALTH: 8", text.text);
        // 8 becomes 3, then 3 becomes 0. There is no cooldown in between and no value below zero.
        Hit(d);
        Assert.Equal("HEALTH: 3", text.text);
        Hit(d);
        Assert.Equal("HEALTH: 0", text.text);
    }

    [Fact] // B15
    public void InteractionScript_TouchSwapsObjectsTakesHealthRevertsAndZeroLoadsGameOver()
    {
        var text = Text();
        var p = Body("Player", 5);
        GameObject a = Obj("A"), b = Obj("B", false), c = Obj("C");
        var clip = Clip("hit", 1);
        Add<InteractionScript>(Body("Hazard", 0, true), s => { s.triggerObject = p; s.objectToDisappear = a; s.objectToAppear = b; s.objectToDisappearOnTouch = c; s.audioClip = clip; s.healthText = text; s.initialHealth = 10; s.gameOverSceneName = "Over"; });
        // 10 becomes 5. B appears, A disappears, C is still shown right after the touch, and the
        // clip plays.
        Hit(p);
        Assert.Equal("HEALTH: 5", text.text);
        Assert.True(b.activeSelf && c.activeSelf);
        Assert.False(a.activeSelf);
        Assert.Contains(clip, Engine.Played);
        // An immediate second touch takes nothing.
        Hit(p);
        Assert.Equal("HEALTH: 5", text.text);
        // Within 2 s the swap reverts: A is back and B and C are hidden. No scene has loaded at 5
        // health.
        Engine.Run(2);
        Assert.True(a.activeSelf);
        Assert.False(b.activeSelf || c.activeSelf);
        Assert.Empty(Engine.LoadedScenes);
        // The next touch takes the last 5 and loads game over.
        Hit(p);
        Assert.Equal("HEALTH: 0", text.text);
        Assert.Equal(new[] { "Over" }, Engine.LoadedScenes);
    }

    [Fact] // B16
    public void HealthDecreaseOnTouch_EachTouchTakesFiveFromSharedHealthAndZeroFadesToGameOverAndARestartIsAtFull()
    {
        // Health is shared through the static count, so this test starts it at 10.
        Count<HealthDecreaseOnTouch>(10);
        var text = Text();
        var p = Body("Player", 5);
        GameObject fade = Obj("Fade", false), flash = Obj("Flash", false);
        // Each hurt zone sits at its own x and shares the player, text and fades.
        HealthDecreaseOnTouch Hurt(float x) => Add<HealthDecreaseOnTouch>(Body("Hurt", x, true), h => { h.touchingObject = p; h.healthText = text; h.gameOverSceneName = "Over"; h.WhiteFade = fade; h.WhiteFadeHit = flash; });
        var first = Hurt(0);
        // A second zone at 20 lets the test touch again after the first zone is gone.
        Hurt(20);
        // 10 becomes 5, shown as a bare number. The hit flash shows, not the game-over fade.
        Hit(p);
        Assert.Equal("5", text.text);
        Assert.True(flash.activeSelf);
        Assert.False(fade.activeSelf);
        // Within 2 s the touched zone is destroyed, which == null detects through Unity's
        // overloaded equality.
        Engine.Run(2);
        Assert.True(first == null);
        // 5 becomes 0 and shows the fade. The game-over scene loads between 4.9 and 5.1 s later.
        Hit(p, 20);
        Assert.Equal("0", text.text);
        Assert.True(fade.activeSelf);
        Engine.Run(4.9f);
        Assert.Empty(Engine.LoadedScenes);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "Over" }, Engine.LoadedScenes);
        // A zone created after game over shows 100, so the shared count is full again.
        Hurt(40);
        Engine.Step();
        Assert.Equal("100", text.text);
    }

    [Fact] // B17
    public void HealthIncreaseOnTouch_EachPickupCountsAndShowsBsodaAndThe34thLoadsNextScene_AReplayCountsFromZero()
    {
        // The count starts at 32 of 34.
        Count<HealthIncreaseOnTouch>(32);
        var text = Text();
        var p = Body("Player", 5);
        var bsoda = Obj("Bsoda", false);
        HealthIncreaseOnTouch Book(float x) => Add<HealthIncreaseOnTouch>(Body("Book", x, true), h => { h.touchingObject = p; h.Bsoda = bsoda; h.healthText = text; h.nextSceneName = "Next"; });
        var first = Book(0);
        Book(20);
        // 32 becomes 33. Bsoda shows and the book is destroyed at once, with no scene load.
        Hit(p);
        Assert.Equal("33/34 JALDIBOOKS", text.text);
        Assert.True(bsoda.activeSelf);
        Assert.True(first == null);
        Assert.Empty(Engine.LoadedScenes);
        // Reaching 34, the total, loads the next scene.
        Hit(p, 20);
        Assert.Equal("34/34 JALDIBOOKS", text.text);
        Assert.Equal(new[] { "Next" }, Engine.LoadedScenes);
        // A book created afterwards shows 0/34, so the shared count was cleared.
        Book(40);
        Engine.Step();
        Assert.Equal("0/34 JALDIBOOKS", text.text);
    }

    [Fact] // B18
    public void ObjectVisibilityManager_PlayerCollisionShowsAndHidesOnceAndPlaysTheClip()
    {
        var clip = Clip("door", 1);
        GameObject t = Obj("Tutor"), x = Obj("Extra"), v = Obj("Visible"), h = Obj("Hidden", false);
        Add<ObjectVisibilityManager>(Body("Door"), m => { m.tutorBaldi = t; m.additionalObject = x; m.objectToMakeVisible = v; m.objectToMakeInvisible = h; m.audioClip = clip; });
        var p = Body("Player", 5, tag: "Player");
        // On start the three objects are hidden and h is shown.
        Engine.Step();
        Assert.False(t.activeSelf || x.activeSelf || v.activeSelf);
        Assert.True(h.activeSelf);
        // The first player contact reverses all four.
        Hit(p);
        Assert.True(t.activeSelf && x.activeSelf && v.activeSelf);
        Assert.False(h.activeSelf);
        // After h is shown again, a second contact leaves it shown, and the clip has played only
        // once. Only the first contact acts.
        h.SetActive(true);
        Hit(p);
        Assert.True(h.activeSelf);
        Assert.Single(Engine.Played, clip);
    }

    [Fact] // B18
    public void TriggerAudioAndVisibility_TriggeringEntryOpensTheDoorOnceAndPlaysTheClip()
    {
        var clip = Clip("open", 1);
        var p = Body("Player", 5);
        GameObject v = Obj("Visible", false), o = Obj("Open", false), l = Obj("Lock"), i = Obj("Invisible");
        Add<TriggerAudioAndVisibility>(Body("Door", 0, true), s => { s.triggeringObject = p; s.audioClip = clip; s.audioSource = s.gameObject.AddComponent<AudioSource>(); s.visibleObject = v; s.BaldiOpenDoor = o; s.DoorLock = l; s.invisibleObject = i; });
        // Entry shows the visible and open-door objects and hides the lock and the invisible one.
        Hit(p);
        Assert.True(v.activeSelf && o.activeSelf);
        Assert.False(l.activeSelf || i.activeSelf);
        // A second entry plays nothing more.
        Hit(p);
        Assert.Single(Engine.Played, clip);
    }

    [Fact] // B19
    public void PlayAudioOnTouch_OnlyTheSpecificObjectPlaysTheClip()
    {
        var clip = Clip("ding", 1);
        GameObject p = Body("Ball", 5), o = Body("Other", 5);
        var source = Obj("Speaker").AddComponent<AudioSource>();
        Add<PlayAudioOnTouch>(Body("Pad", 0, true), s => { s.specificObject = p; s.audioSource = source; s.audioClip = clip; });
        // Another body on the same pad does not play the clip.
        Hit(o);
        Assert.Empty(Engine.Played);
        // The pad's source is given the clip and starts playing.
        Hit(p);
        Assert.True(source.isPlaying);
        Assert.Same(clip, source.clip);
    }

    [Fact] // B20
    public void SceneChangeOnETouch_AddsTheBucksSavesThemSwitchesObjectsAndLoadsAfterFiveSeconds()
    {
        TextMeshProUGUI bucks = Text("ATLAS BUCKS: 2.5"), add = Text("1.25");
        var p = Body("Hidden", 5);
        GameObject shown = Obj("Invisaible", false), blaid = Obj("Blaid"), player = Obj("Player");
        Add<SceneChangeOnETouch>(Body("Funny", 0, true), s => { s.touchingObject = p; s.sceneToLoad = "Shop"; s.textMeshPro = bucks; s.textMeshPro2 = add; s.Invisaible = shown; s.Blaid = blaid; s.Player = player; });
        // There are two contacts, but the balance rises once: 2.5 + 1.25 = 3.75.
        Hit(p);
        Hit(p);
        Assert.Equal("ATLAS BUCKS: 3.75", bucks.text);
        // Only the number is saved under SavedTextValue.
        Assert.Equal("3.75", PlayerPrefs.GetString("SavedTextValue"));
        Assert.True(shown.activeSelf);
        Assert.False(blaid.activeSelf || player.activeSelf);
        // The scene loads about 5 s after contact: not yet at 4.8 s, done by 5.0 s.
        Engine.Run(4.8f);
        Assert.Empty(Engine.LoadedScenes);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "Shop" }, Engine.LoadedScenes);
    }

    [Fact] // B19
    public void PlayAudioOnTouch_WithoutAClipLogsAnError()
    {
        var p = Body("Ball", 5);
        Add<PlayAudioOnTouch>(Body("Pad", 0, true), s => { s.specificObject = p; s.audioSource = s.gameObject.AddComponent<AudioSource>(); });
        Hit(p);
        Assert.Contains("Error: AudioSource or AudioClip is not assigned.", Engine.Logs);
    }

    [Fact] // B20
    public void SceneChangeOnETouch_UnreadableBucksLogAnErrorAndSaveTheOldBalance()
    {
        var bucks = Text("ATLAS BUCKS: 2.5");
        var p = Body("Hidden", 5);
        // The amount text "none" cannot be parsed.
        Add<SceneChangeOnETouch>(Body("Funny", 0, true), s => { s.touchingObject = p; s.textMeshPro = bucks; s.textMeshPro2 = Text("none"); s.Invisaible = Obj("I"); s.Blaid = Obj("B"); s.Player = Obj("P"); });
        Hit(p);
        // A parse failure leaves the balance unchanged and saves the old number, 2.5.
        Assert.Contains("Error: Failed to parse the numeric parts of the TextMeshPro texts.", Engine.Logs);
        Assert.Equal("ATLAS BUCKS: 2.5", bucks.text);
        Assert.Equal("2.5", PlayerPrefs.GetString("SavedTextValue"));
    }

    [Fact] // B21
    public void SceneChangeOnTextMatch_LoadsWhenTheObjectIsWithinRadiusAndTheTextIsNotZero()
    {
        var text = Text("3");
        var p = Body("Ball", 5);
        Add<SceneChangeOnTextMatch>("Goal", s => { s.targetSceneName = "Next"; s.triggeringObject = p; s.textToCheck = text; });
        // At x = 5 with text 3 nothing loads, so 5 is outside the radius.
        Engine.Step();
        // 1.2 is inside the radius, but the text 0 still blocks the load.
        p.transform.position = new Vector3(1.2f, 0, 0);
        text.text = "0";
        Engine.Step();
        Assert.Empty(Engine.LoadedScenes);
        // Any text other than 0 loads the target scene on the next step.
        text.text = "3";
        Engine.Step();
        Assert.Equal(new[] { "Next" }, Engine.LoadedScenes);
    }

    [Fact] // B22
    public void TeleportOnTouch_PlayerCollisionTeleportsSpawnsBlockCountsDownThenHidesAndFrees()
    {
        var p = Body("Player", 5, tag: "Player");
        GameObject target = Obj("Target"), block = Obj("Block");
        target.transform.position = new Vector3(50, 0, 0);
        block.transform.position = new Vector3(99, 0, 0);
        var text = Text();
        var sound = Clip("poof", 1);
        var trap = Body("Trap", 3);
        var rb = trap.AddComponent<Rigidbody>();
        // The script's fields are filled by name.
        Add<TeleportOnTouch>(trap, s => { Engine.Set(s, "playerGameObject", p); Engine.Set(s, "teleportTarget", target); Engine.Set(s, "blockPrefab", block); Engine.Set(s, "disappearSound", sound); Engine.Set(s, "countdownTextObject", text.gameObject); });
        Hit(p, 3);
        var clone = GameObject.Find("Block(Clone)");
        // The player moves to the target's position and a block clone appears at the trap's
        // position. The trap's Rigidbody freezes position and rotation, and the countdown shows 5.
        Assert.Equal(target.transform.position, p.transform.position);
        Assert.Equal(trap.transform.position, clone.transform.position);
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, rb.constraints);
        Assert.True(text.gameObject.activeSelf);
        Assert.Equal("5", text.text);
        // After 5 s the clone and the text are hidden, the Rigidbody is free again, and the sound
        // has played.
        Engine.Run(5);
        Assert.False(clone.activeSelf || text.gameObject.activeSelf);
        Assert.Equal(RigidbodyConstraints.None, rb.constraints);
        Assert.Contains(sound, Engine.Played);
    }

    [Fact] // B23
    public void TouchAndQuit_PlayerEntrySavesTheFlagAndQuits()
    {
        Add<TouchAndQuit>(Body("Portal", 0, true));
        // An untagged body does not quit.
        Hit(Body("Other", 5));
        Assert.Equal(0, Engine.QuitRequests);
        // A Player-tagged body sets TouchandSpawnCorruptPlayer to 1 and asks to quit once.
        Hit(Body("Player", 5, tag: "Player"));
        Assert.Equal(1, PlayerPrefs.GetInt("TouchandSpawnCorruptPlayer"));
        Assert.Equal(1, Engine.QuitRequests);
    }

    [Fact] // B24
    public void TouchAndSaveState_SavesTheTouchSoTheTransitionPlaysSpecialAndTheNextSceneShowsTheObject()
    {
        var p = Body("Player", 5, tag: "Player");
        GameObject shown = Obj("Shown", false), kept = Obj("Kept", false);
        Add<TouchAndSaveState>(Body("Spot", 0, true), s => s.temporaryVisibleObject = shown);
        Add<LoadStateInAnotherScene>("Loader", l => l.persistentVisibleObject = kept);
        // The touch shows the temporary object for under 2 s and saves PlayerTouchedObject = 1.
        Hit(p);
        Assert.True(shown.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerTouchedObject"));
        Engine.Run(2);
        Assert.False(shown.activeSelf);
        var special = new VideoClip();
        var video = Add<VideoPlayer>("Video");
        // With the flag set, the transition picks from the special clips. The one-item list makes
        // the pick certain.
        Add<RandomVideoAndSceneTransition>("Transition", t => { t.videoPlayer = video; t.defaultClips = new List<VideoClip> { new VideoClip() }; t.specialClips = new List<VideoClip> { special }; t.defaultSceneToLoad = "School"; t.specialSceneToLoad = "Secret"; });
        Engine.Step();
        Assert.Same(special, video.clip);
        Assert.True(video.isPlaying);
        // The special scene loads between 10.9 and 11.1 s, and the persistent object is shown.
        Engine.Run(10.9f);
        Assert.Empty(Engine.LoadedScenes);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "Secret" }, Engine.LoadedScenes);
        Assert.True(kept.activeSelf);
    }

    [Fact] // B24
    public void RandomVideoAndSceneTransition_WithoutTheFlagPlaysDefaultAndTheNextSceneHidesTheObject()
    {
        // Kept starts shown, and without the flag the loader is expected to hide it.
        var kept = Obj("Kept");
        Add<LoadStateInAnotherScene>("Loader", l => l.persistentVisibleObject = kept);
        var normal = new VideoClip();
        var video = Add<VideoPlayer>("Video");
        Add<RandomVideoAndSceneTransition>("Transition", t => { t.videoPlayer = video; t.defaultClips = new List<VideoClip> { normal }; t.specialClips = new List<VideoClip>(); t.defaultSceneToLoad = "School"; t.specialSceneToLoad = "Secret"; });
        // Past the 11 s mark, the default clip has played and the default scene has loaded.
        Engine.Run(11.1f);
        Assert.Same(normal, video.clip);
        Assert.Equal(new[] { "School" }, Engine.LoadedScenes);
        Assert.False(kept.activeSelf);
    }

    [Fact] // B25
    public void TouchChangeMaterial_ContactSetsFirstMaterialAndTriggerThenSecondMaterialAndSolid()
    {
        Material first = new Material(), second = new Material();
        var clip = Clip("zap", 1);
        var p = Body("Player", 5);
        var wall = Obj("Wall");
        var r = wall.AddComponent<MeshRenderer>();
        var mc = wall.AddComponent<MeshCollider>();
        Add<TouchChangeMaterial>(wall, t => { t.specificGameObject = p; t.firstMaterial = first; t.secondMaterial = second; t.audioClip = clip; });
        // On contact the wall takes the first material, the clip plays, and the mesh collider
        // becomes a trigger that bodies pass through.
        Hit(p);
        Assert.Same(first, r.sharedMaterial);
        Assert.Contains(clip, Engine.Played);
        Assert.True(mc.isTrigger);
        // Within 2 s the wall has the second material and a solid collider again.
        Engine.Run(2);
        Assert.Same(second, r.sharedMaterial);
        Assert.False(mc.isTrigger);
    }

    [Fact] // B26
    public void TriggerEffectsAndQuit_PlayerEntryStopsThePlayerCountsDownShakesAndQuits()
    {
        var clip = Clip("scream", 1);
        var text = Text();
        var p = Body("Player", 5, tag: "Player");
        // The player's walking script, which entry is expected to disable.
        var walk = Add<PlayerScript>(p);
        // The script's fields are filled by name, with an AudioSource added to the trap.
        Add<TriggerEffectsAndQuit>(Body("Trap", 0, true), s => { Engine.Set(s, "audioClip", clip); Engine.Set(s, "audioSource", s.gameObject.AddComponent<AudioSource>()); Engine.Set(s, "countdownText", text); });
        Hit(p);
        Assert.False(walk.enabled);
        Assert.Contains(clip, Engine.Played);
        // At 3 s the countdown reads 50 to 54. The player has been shaken slightly off the origin,
        // by less than 0.5.
        Engine.Run(3);
        Assert.InRange(float.Parse(text.text), 50, 54);
        Assert.InRange(p.transform.position.magnitude, 1e-5f, 0.5f);
        // The countdown reaches 0 by 11 s, and the quit request comes between 11 and 11.5 s.
        Engine.Run(8);
        Assert.Equal("0", text.text);
        Assert.Equal(0, Engine.QuitRequests);
        Engine.Run(0.5f);
        Assert.Equal(1, Engine.QuitRequests);
    }

    [Fact] // B27
    public void SceneChangeEOnTouch_ContactPlaysCrashSavesWritesAndOpensTheMessageThenMinimisesAndRestoresTheGameAndQuits()
    {
        // Deleted first so the content check reads only this run's file.
        string path = Path.Combine(Application.dataPath, "CrashMessage.txt");
        File.Delete(path);
        var p = Body("Player", 5);
        var s = Add<SceneChangeEOnTouch>(Body("Bomb", 0, true), c => { c.triggerObject = p; c.crashSound = Clip("crash", 1); });
        // Window 1 is put in front before contact. The test later expects it minimised after about
        // 1.1 s and restored by 3.4 s.
        SetForegroundWindow((IntPtr)1);
        Hit(p);
        // Contact plays the crash sound, saves CrashOccurred = 1 and writes the message file.
        Assert.True(s.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("CrashOccurred"));
        Assert.Equal("Rull: Haha you died XD", File.ReadAllText(path));
        SetForegroundWindow((IntPtr)2); // the opened file's editor comes to the front
        Engine.Run(1.1f);
        Assert.True(IsIconic((IntPtr)1));
        Assert.False(IsIconic((IntPtr)2));
        Engine.Run(2.3f);
        Assert.False(IsIconic((IntPtr)1));
        Assert.InRange(Engine.OpenedUrls.Count, 19, 21);
        Assert.All(Engine.OpenedUrls, u => Assert.Equal("file://" + path, u));
        // The quit request comes between 3.4 and 3.6 s.
        Assert.Equal(0, Engine.QuitRequests);
        Engine.Run(0.2f);
        Assert.Equal(1, Engine.QuitRequests);
    }

    [Fact] // B28
    public void AudioEventManager_Every15To20SecondsPlaysShowsTheTargetBrieflyAndMovesThePlayerToWalkableGround()
    {
        var clip = Clip("boo", 1);
        var target = Obj("Target", false);
        var p = Obj("Player");
        // The player starts 3 above the ground, so the later y = 0 check shows it was moved to the
        // ground.
        p.transform.position = new Vector3(0, 3, 0);
        Add<AudioEventManager>("Events", m => { m.eventAudioClip = clip; m.targetGameObject = target; m.player = p; m.navMeshSampleDistance = 30; });
        float last = 0;
        for (int i = 1; i < 3; i++)
        {
            var before = p.transform.position;
            while (Engine.Played.Count < i && Time.time < last + 21) Engine.Step();
            // Events come 15 to 20 s apart, with 0.1 s of slack for the step size.
            Assert.InRange(Time.time - last, 14.9f, 20.1f);
            last = Time.time;
            Assert.True(target.activeSelf);
            // Each event puts the player at y = 0, at a new spot no more than about 20 away.
            Assert.Equal(0, p.transform.position.y);
            Assert.InRange((p.transform.position - before).magnitude, 1e-5f, 20.3f);
            // The target stays shown for at least 0.44 s and is hidden by 0.54 s.
            Engine.Run(0.44f);
            Assert.True(target.activeSelf);
            Engine.Run(0.1f);
            Assert.False(target.activeSelf);
        }
    }
}
