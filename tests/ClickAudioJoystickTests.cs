/*
 * Runs the game's click, audio and joystick scripts through the test engine and checks what each
 * one leaves behind: text, active flags, animator states, played clips and positions. Each test
 * builds its scene with the small helpers at the top. It then clicks the point Mid, invokes button
 * events or joystick pointer handlers directly, or runs simulated time, and asserts after each
 * step. Clicked objects sit on the line x = y = 0, and tests move them along z to probe how far
 * each script reaches. Random.InitState seeds make the random picks the same on every run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Clicks through the main camera, audio playback and touch joysticks.</summary>
public class ClickAudioJoystickTests : EngineTest
{
    /// <summary>
    /// The screen point every click test uses. All clicked objects sit at x = y = 0, so a click
    /// here is expected to reach the nearest one.
    /// </summary>
    static readonly Vector3 Mid = new Vector3(960, 540);
    /// <summary>
    /// Camera.main looks for the MainCamera tag. Tests whose scripts get no camera field still
    /// create this camera.
    /// </summary>
    static Camera Cam() { var c = Add<Camera>("Cam"); c.tag = "MainCamera"; return c; }
    /// <summary>
    /// Puts the object at depth z on the click line and gives it a BoxCollider for clicks to land
    /// on.
    /// </summary>
    static GameObject Box(string name, float z)
    {
        var go = Obj(name);
        go.transform.position = new Vector3(0, 0, z);
        go.AddComponent<BoxCollider>();
        return go;
    }
    /// <summary>
    /// Looks only at layer 0, the base layer.
    /// </summary>
    static bool In(Animator a, string state) => a.GetCurrentAnimatorStateInfo(0).IsName(state);
    /// <summary>
    /// Size sets both width and height, so a size of 200 gives the joystick a radius of 100 in the
    /// expected values below.
    /// </summary>
    static RectTransform Rect(float size)
    {
        var r = new GameObject("Rect").AddComponent<RectTransform>();
        r.sizeDelta = new Vector2(size, size);
        return r;
    }
    /// <summary>
    /// The background is 200 units and the handle 50 units. Pointer offsets are therefore read
    /// against a radius of 100, so (50, -20) gives (0.5, -0.2).
    /// </summary>
    static T Stick<T>(out RectTransform bg) where T : Joystick
    {
        // The copy b exists because a lambda may not capture an out parameter such as bg.
        var b = bg = Rect(200);
        // Fills the joystick's background and handle fields by name.
        return Add<T>("Stick", j => { Engine.Set(j, "background", b); Engine.Set(j, "handle", Rect(50)); });
    }
    /// <summary>
    /// A null event system works here because the stub's BaseEventData ignores it. Only position
    /// matters to the joystick handlers.
    /// </summary>
    static PointerEventData At(float x, float y) => new PointerEventData(null) { position = new Vector2(x, y) };

    [Fact] // C1
    public void AnimationController_ClickNearTheBarScoresAHitThenShowsTheHeart()
    {
        // G2 and Heart start inactive. The hit sequence is expected to swap G1 for G2 and reveal
        // Heart.
        GameObject hit = Obj("Hit"), miss = Obj("Miss"), g1 = Obj("G1"), g2 = Obj("G2", false), heart = Obj("Heart", false), bar = Obj("Bar");
        // A bar 0.25 from the click counts as near. Moving it to x = 5 later forces a miss.
        bar.transform.position = new Vector3(0.25f, 0, 0);
        var score = Text("10");
        var c = Add<AnimationController>("Game", a => { a.animator = a.gameObject.AddComponent<Animator>(); a.bar = bar; a.hit = hit; a.miss = miss; a.scoreText = score; a.Gameobject1 = g1; a.Gameobject2 = g2; a.Heart = heart; });
        Engine.Step();
        Assert.False(hit.activeSelf || miss.activeSelf);
        // A hit freezes the animator at speed 0, shows the hit marker and takes 5 off the score,
        // so 10 becomes 5.
        Engine.Click(Mid);
        Assert.Equal(0f, c.animator.speed);
        Assert.True(hit.activeSelf && !miss.activeSelf);
        Assert.Equal("5", score.text);
        // After 2.1 s the hit marker is gone and the heart is not yet shown.
        Engine.Run(2.1f);
        Assert.False(hit.activeSelf || heart.activeSelf);
        // Three more seconds show the heart, hide G1, show G2 and restart the animator at speed 1.
        Engine.Run(3);
        Assert.True(!g1.activeSelf && heart.activeSelf && g2.activeSelf);
        Assert.Equal(1f, c.animator.speed);
        bar.transform.position = new Vector3(5, 0, 0);
        // A miss shows the miss marker and leaves the score at 5.
        Engine.Click(Mid);
        Assert.True(miss.activeSelf && !hit.activeSelf);
        Assert.Equal("5", score.text);
        // A second miss still leaves the animator running at speed 1.
        Engine.Click(Mid);
        Assert.Equal(1f, c.animator.speed);
        // With 3 left, a hit gives 0, not -2, so the score is held at zero.
        score.text = "3";
        bar.transform.position = Vector3.zero;
        // After this click the test expects the miss marker shown and the hit marker hidden.
        Engine.Click(Mid);
        Assert.Equal("0", score.text);
        Assert.True(miss.activeSelf && !hit.activeSelf);
    }

    [Fact] // C2
    public void CheckAtlasBucksOnClick_SpendsOneBuckAndShowsTheQuarter_UnderOneNothing()
    {
        Cam();
        var quarter = Obj("Quarter", false);
        var text = Text("ATLAS BUCKS: 3.5");
        var machine = Box("Machine", 5);
        var source = machine.AddComponent<AudioSource>();
        source.clip = Clip("coin", 1);
        Add<CheckAtlasBucksOnClick>(machine, c => { c.atlasBucksText = text; c.audioSource = source; c.Quater = quarter; });
        // 3.5 - 1 = 2.5, written back after the "ATLAS BUCKS: " prefix. The coin sound plays and
        // the quarter appears.
        Engine.Click(Mid);
        Assert.Equal("ATLAS BUCKS: 2.5", text.text);
        Assert.True(source.isPlaying && quarter.activeSelf);
        // Below one buck nothing is spent and nothing is shown. No second sound plays either, so
        // Played still holds only the first clip.
        text.text = "ATLAS BUCKS: 0.5";
        quarter.SetActive(false);
        Engine.Click(Mid);
        Assert.Equal("ATLAS BUCKS: 0.5", text.text);
        Assert.False(quarter.activeSelf);
        Assert.Single(Engine.Played);
    }

    [Fact] // C2
    public void CheckAtlasBucksOnClick_UnreadableBalanceLogsAnErrorAndSpendsNothing()
    {
        Cam();
        var quarter = Obj("Quarter", false);
        var text = Text("CASH: 5");
        var machine = Box("Machine", 5);
        var source = machine.AddComponent<AudioSource>();
        Add<CheckAtlasBucksOnClick>(machine, c => { c.atlasBucksText = text; c.audioSource = source; c.Quater = quarter; });
        // "CASH: 5" lacks the prefix and logs the first error.
        Engine.Click(Mid);
        // The prefix is present but "lots" does not parse, which gives the second error. The exact
        // log list shows nothing else was logged, and neither click showed the quarter.
        text.text = "ATLAS BUCKS: lots";
        Engine.Click(Mid);
        Assert.Equal(new[] { "Error: The TextMeshPro text does not start with 'ATLAS BUCKS: '.", "Error: Failed to parse the number part of the TextMeshPro text." }, Engine.Logs);
        Assert.False(quarter.activeSelf);
    }

    [Fact] // C3
    public void CheckAtlasBucksOnClickATM_ClickOpensTheMenu()
    {
        Cam();
        var menu = Obj("Menu", false);
        Add<CheckAtlasBucksOnClickATM>(Box("ATM", 5), a => a.ATMMenu = menu);
        // No balance text is given, and the click alone is expected to open the menu.
        Engine.Click(Mid);
        Assert.True(menu.activeSelf);
    }

    [Fact] // C4
    public void ClickAndChangeText_ClickWithinReachCountsTheCanisterAndHidesIt()
    {
        var cam = Cam();
        var text = Text("GAS CANISTER: 3");
        var anim = Add<Animator>("Label");
        // Depth 3 is within this script's reach, since the click counts the canister.
        var can = Box("Canister", 3);
        Add<ClickAndChangeText>(can, c => { c.mainCamera = cam; c.gasCanisterText = text; c.textAnimator = anim; });
        // The animation is half a second into Pop here. The later check that normalizedTime is
        // under 0.05 therefore shows the click restarted it.
        anim.Play("Pop");
        Engine.Run(0.5f);
        // The count goes from 3 to 4 and the canister is hidden.
        Engine.Click(Mid);
        Assert.Equal("GAS CANISTER: 4", text.text);
        Assert.True(In(anim, "Pop") && anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.05f);
        Assert.False(can.activeSelf);
    }

    [Fact] // C5
    public void ClickToDi2sappear_ClickAddsAQuarterBuckAndHides()
    {
        Cam();
        var text = Text("ATLAS BUCKS: 2.50");
        var coin = Box("Coin", 5);
        Add<ClickToDi2sappear>(coin, c => c.textMesh = text);
        // 2.50 + 0.25 = 2.75, written back with two decimals.
        Engine.Click(Mid);
        Assert.Equal("ATLAS BUCKS: 2.75", text.text);
        Assert.False(coin.activeSelf);
    }

    [Fact] // C6
    public void ClickToDisappear_ClickSwapsTheHudAndHidesTheCharacters()
    {
        Cam();
        // Seven objects, all active except index 3, the Hud. After the click only the Hud is
        // expected to be active.
        var o = Enumerable.Range(0, 7).Select(i => Obj("O" + i, i != 3)).ToArray();
        Add<ClickToDisappear>(Box("Button", 5), c => { c.Player = o[0]; c.Baldi = o[1]; c.Walter = o[2]; c.Hud = o[3]; c.OldHud = o[4]; c.Bob1 = o[5]; c.Bob2 = o[6]; });
        Engine.Click(Mid);
        Assert.True(o[3].activeSelf);
        Assert.DoesNotContain(o, g => g != o[3] && g.activeSelf);
    }

    [Fact] // C7
    public void ClickToShowObject_ShowsTheObjectOnlyWithinReach()
    {
        var cam = Cam();
        var shown = Obj("Shown");
        // The box is 3 away. A limit of 2 ignores the click; a limit of 5 shows the object.
        var c = Add<ClickToShowObject>(Box("Box", 3), s => { s.mainCamera = cam; s.objectToShow = shown; s.maxActivationDistance = 2; });
        Engine.Click(Mid);
        Assert.False(shown.activeSelf);
        c.maxActivationDistance = 5;
        Engine.Click(Mid);
        Assert.True(shown.activeSelf);
    }

    [Fact] // C8
    public void CloneAndShoot_ClickShootsACloneAwayFromTheCameraAndHidesTheSource()
    {
        var cam = Cam();
        var target = Box("Target", 5);
        Add<CloneAndShoot>("Gun", g => { g.objectToClone = target; g.mainCamera = cam; });
        // The clone starts at z = 4.5, half a unit nearer than the target at 5, and the original
        // is hidden.
        Engine.Click(Mid);
        var clone = GameObject.Find("Target(Clone)");
        Assert.False(target.activeSelf);
        Assert.True(clone.transform.position == new Vector3(0, 0, 4.5f));
        // After 1 s the clone is at 14.5, so it moves 10 units a second along +z.
        Engine.Run(1);
        Assert.True(clone.transform.position == new Vector3(0, 0, 14.5f));
        // By 10.1 s the clone is destroyed. The == null check uses Unity's overloaded equality,
        // which is true for destroyed objects.
        Engine.Run(9.1f);
        Assert.True(clone == null);
    }

    [Fact] // C9
    public void DoorController_ClicksAlternateOpenAndClose()
    {
        Cam();
        var door = Box("Door", 5);
        var anim = door.AddComponent<Animator>();
        Add<DoorController>(door);
        // One step lets the door settle into DoorClose before any click.
        Engine.Step();
        Assert.True(In(anim, "DoorClose"));
        Engine.Click(Mid);
        Assert.True(In(anim, "DoorOpen"));
        Engine.Click(Mid);
        Assert.True(In(anim, "DoorClose"));
    }

    [Fact] // C10
    public void FlyAndReturnScript_ClickSetsFlyOncePerFlight()
    {
        Cam();
        var bird = Box("Bird", 5);
        var anim = bird.AddComponent<Animator>();
        Add<FlyAndReturnScript>(bird, f => f.animator = anim);
        anim.Play("Flight");
        // The first click during Flight sets Fly. After ResetTrigger, a second click in the same
        // Flight does not. Only after the animator has been in Idle for a step does a click set it
        // again.
        Engine.Click(Mid);
        Assert.True(anim.GetBool("Fly"));
        anim.ResetTrigger("Fly");
        Engine.Click(Mid);
        Assert.False(anim.GetBool("Fly"));
        anim.Play("Idle");
        Engine.Step();
        Engine.Click(Mid);
        Assert.True(anim.GetBool("Fly"));
    }

    [Fact] // C11
    public void StarCounter_ClickOnTheStarCountsItAndHidesIt()
    {
        Cam();
        var text = Text();
        var star = Obj("Star");
        // Depth 1.5 is within the star's reach.
        star.transform.position = new Vector3(0, 0, 1.5f);
        var sound = Clip("ding", 1);
        Add<StarCounter>(star, s => { s.burgerText = text; s.clickSound = sound; });
        // An empty counter text becomes 1/7, the star hides and the click sound plays.
        Engine.Click(Mid);
        Assert.Equal("1/7 Powerstars", text.text);
        Assert.False(star.activeSelf);
        Assert.Contains(sound, Engine.Played);
    }

    [Fact] // C8, C11
    public void StarCounterAndCloneAndShoot_IgnoreClicksBeyondReachOrOnOtherObjects()
    {
        var cam = Cam();
        var text = Text("2/7 Powerstars");
        var star = Obj("Star");
        star.transform.position = new Vector3(0, 0, 4);
        Add<StarCounter>(star, s => s.burgerText = text);
        var target = Box("Target", 8);
        Add<CloneAndShoot>("Gun", g => { g.objectToClone = target; g.mainCamera = cam; });
        // The star at 4 and the target at 8 are both out of reach. StarCounter's limit therefore
        // lies between 1.5 and 4, and CloneAndShoot's between 5 and 8.
        Engine.Click(Mid);
        Assert.Equal("2/7 Powerstars", text.text);
        Assert.True(star.activeSelf && target.activeSelf);
        Assert.Null(GameObject.Find("Target(Clone)"));
    }

    [Fact] // D1
    public void ArrowSpawner_SpawnsRisingArrowsByVolumeAndRemovesThem()
    {
        var canvas = Add<Canvas>("Canvas");
        canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0); // an overlay canvas fills the screen
        var point = Obj("Point").transform;
        // The spawn point is in screen pixels. Arrows are expected at its offset from the canvas
        // centre: x = 100 - width/2.
        point.position = new Vector3(100, 200, 0);
        var source = Add<AudioSource>("Music", a => a.volume = 0.3f);
        // moveSpeed is 50 and visibleDuration 0.5. A y between 205 and 230 (less half the height)
        // means the arrow rose 5 to 30 units, so it is 0.1 to 0.6 s old.
        Add<ArrowSpawner>("Arrows", s => { s.arrowSpawnPoints = new[] { point }; s.arrowSprites = new List<Sprite> { new Sprite() }; s.audioSource = source; s.moveSpeed = 50; s.visibleDuration = 0.5f; });
        // An empty sprite list must log the error rather than throw, which the Exception check
        // below confirms.
        Add<ArrowSpawner>("Broken", s => { s.arrowSpawnPoints = new[] { point }; s.arrowSprites = new List<Sprite>(); s.audioSource = source; });
        // At volume 0.3 the test expects three arrows alive after 1.3 s and none 0.5 s later.
        Engine.Run(1.3f);
        Assert.Equal(3, canvas.transform.childCount);
        var arrow = (RectTransform)canvas.transform.GetChild(0);
        Assert.Equal(100f - Screen.width / 2f, arrow.anchoredPosition.x);
        Assert.InRange(arrow.anchoredPosition.y, 205f - Screen.height / 2f, 230f - Screen.height / 2f);
        Assert.NotNull(arrow.GetComponent<Image>().sprite);
        Engine.Run(0.5f);
        Assert.Equal(0, canvas.transform.childCount);
        Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Exception"));
        Assert.Contains("Error: No spawn points or sprites assigned.", Engine.Logs);
    }

    [Fact] // D2
    public void AudioVisualizer_ScaleFollowsTheLoudnessOfWhatPlays()
    {
        var bar = Obj("Bar");
        var source = Add<AudioVisualizer>("Viz", v => v.targetObject = bar).GetComponent<AudioSource>();
        // One second of mono audio at 48 kHz with every sample at 0.05. It is looped so playback
        // does not end during the test.
        var tone = AudioClip.Create("tone", 48000, 1, 48000, false);
        tone.SetData(Enumerable.Repeat(0.05f, 48000).ToArray(), 0);
        source.clip = tone;
        source.loop = true;
        // Before Play the bar rests at a height of 0.1.
        Engine.Step();
        Assert.Equal(0.1f, bar.transform.localScale.y, 3);
        // Playing the steady 0.05 level is expected to give a height of 5, a hundred times the
        // level.
        source.Play();
        Engine.Step();
        Assert.Equal(5f, bar.transform.localScale.y, 2);
        // Stopping returns the height to the 0.1 floor.
        source.Stop();
        Engine.Step();
        Assert.Equal(0.1f, bar.transform.localScale.y, 3);
    }

    [Fact] // D3
    public void PauseAudio_ButtonsPauseAndResumeOnlyTheTwoClips()
    {
        AudioClip c1 = Clip("one", 60), c2 = Clip("two", 60), c3 = Clip("other", 60);
        var root = Obj("Audio");
        // Three sources under one root, each started. Only c1 and c2 are the script's clips.
        var s = new[] { c1, c2, c3 }.Select(c => { var a = Add<AudioSource>("S", x => x.clip = c); a.transform.SetParent(root.transform); a.Play(); return a; }).ToArray();
        Button pause = Add<Button>("Pause"), resume = Add<Button>("Resume");
        Add<PauseAudio>("Pauser", p => { p.audioObject = root; p.audioClip1 = c1; p.audioClip2 = c2; p.pauseButton = pause; p.resumeButton = resume; });
        // After start-up the two named clips are paused and the third keeps playing.
        Engine.Step();
        Assert.Equal(new[] { false, false, true }, s.Select(a => a.isPlaying).ToArray());
        resume.onClick.Invoke();
        Assert.All(s, a => Assert.True(a.isPlaying));
        Engine.Run(1);
        // Pausing keeps the position: after 1 s of play the first clip's time is past 0.9, not
        // reset to 0.
        pause.onClick.Invoke();
        Assert.Equal(new[] { false, false, true }, s.Select(a => a.isPlaying).ToArray());
        Assert.True(s[0].time > 0.9f);
    }

    [Fact] // D4
    public void RandomAnimationOnEnable_EachEnablePlaysARandomAnimationAndItsClipAfterItsDelay()
    {
        // Seeded so that the picks repeat on every run and cover both entries within eight
        // enables.
        Random.InitState(1);
        AudioClip a = Clip("a", 5), b = Clip("b", 5);
        var go = Obj("Dancer", false);
        var anim = go.AddComponent<Animator>();
        Add<RandomAnimationOnEnable>(go, r => r.animationDataList = new List<RandomAnimationOnEnable.AnimationData> { new() { animationName = "A", audioClip = a, audioPlayDelay = 0.5f }, new() { animationName = "B", audioClip = b, audioPlayDelay = 0.5f } });
        var seen = new HashSet<AudioClip>();
        for (int i = 0; i < 8; i++)
        {
            go.SetActive(true);
            // Reads the chosen animation right after enabling, to know which clip must follow.
            var clip = In(anim, "A") ? a : In(anim, "B") ? b : null;
            // At 0.4 s the count still equals i, so nothing new has played. By 0.6 s the matching
            // clip has played, which honours the 0.5 s delay and gives one clip per enable.
            Engine.Run(0.4f);
            Assert.Equal(i, Engine.Played.Count);
            Engine.Run(0.2f);
            Assert.Same(clip, Engine.Played.Last());
            seen.Add(clip);
            go.SetActive(false);
        }
        Assert.Equal(2, seen.Count);
        // An empty list logs the error as soon as the component is added.
        Add<RandomAnimationOnEnable>("Empty", r => r.animationDataList = new List<RandomAnimationOnEnable.AnimationData>());
        Assert.Contains("Error: No animation data provided.", Engine.Logs);
    }

    [Fact] // D5
    public void RandomAudioPlayer_PlaysEachClipOncePerRoundEvery30Seconds()
    {
        var clips = new[] { Clip("a", 1), Clip("b", 1), Clip("c", 1) };
        var go = Obj("Radio");
        go.AddComponent<AudioSource>();
        Add<RandomAudioPlayer>(go, r => r.audioClips = clips);
        // One clip plays at start, and the next is due at 30 s, so 29.9 s still shows one. By
        // about 180 s clips have played at 0, 30, 60, 90, 120 and 150, six in all. Each block of
        // three is a reordering of all three clips.
        Engine.Step();
        Engine.Run(29.9f);
        Assert.Single(Engine.Played);
        Engine.Run(150);
        Assert.Equal(6, Engine.Played.Count);
        Assert.Equal(clips, Engine.Played.Take(3).OrderBy(c => c.name));
        Assert.Equal(clips, Engine.Played.Skip(3).OrderBy(c => c.name));
    }

    [Fact] // D6
    public void RandomPitchOnLoop_ReplaysAtANewPitchWhenPlaybackStopsUntilDisabled()
    {
        // Seeded so the new pitch is not exactly 1, which the check below needs.
        Random.InitState(3);
        var source = Add<AudioSource>("Hum", a => a.clip = Clip("hum", 1));
        var r = Add<RandomPitchOnLoop>(source.gameObject, p => p.audioSource = source);
        Engine.Step();
        int plays = Engine.Played.Count;
        // The 1 s clip ends and plays again once, at a pitch from 0.8 to 1.2.
        Engine.Run(1.1f);
        Assert.Equal(plays + 1, Engine.Played.Count);
        Assert.True(source.isPlaying);
        Assert.InRange(source.pitch, 0.8f, 1.2f);
        Assert.NotEqual(1f, source.pitch);
        // Disabling stops playback at once, and 3 s later nothing more has played.
        r.enabled = false;
        Assert.False(source.isPlaying);
        Engine.Run(3);
        Assert.Equal(plays + 1, Engine.Played.Count);
        // Enabling again starts the clip from time 0.
        r.enabled = true;
        Assert.True(source.isPlaying && source.time == 0);
    }

    [Fact] // E1
    public void FixedJoystick_DragGivesTheOffsetCappedAtOneAndReleaseCentres()
    {
        var j = Stick<FixedJoystick>(out _);
        Engine.Step();
        // Positions are offsets from the background centre, in units of its radius of 100. So (50,
        // -20) gives (0.5, -0.2).
        j.OnPointerDown(At(50, -20));
        Assert.Equal((0.5f, -0.2f), (j.Horizontal, j.Vertical));
        // (300, 400) is 5 radii out. The direction (3, 4)/5 = (0.6, 0.8) is kept and the length is
        // capped at 1.
        j.OnDrag(At(300, 400));
        Assert.Equal(0.6f, j.Horizontal, 4);
        Assert.Equal(0.8f, j.Vertical, 4);
        // Release returns both axes to 0.
        j.OnPointerUp(At(300, 400));
        Assert.Equal((0f, 0f), (j.Horizontal, j.Vertical));
    }

    [Fact] // E1
    public void FloatingAndDynamicJoysticks_ShowTheBackgroundWhereTheTouchStarts()
    {
        var f = Stick<FloatingJoystick>(out var fb);
        var d = Stick<DynamicJoystick>(out var db);
        Engine.Step();
        // Both backgrounds stay hidden until touched.
        Assert.False(fb.gameObject.activeSelf || db.gameObject.activeSelf);
        f.OnPointerDown(At(400, 300));
        d.OnPointerDown(At(400, 300));
        Assert.True(fb.gameObject.activeSelf && db.gameObject.activeSelf);
        // The background jumps to the touch point.
        Assert.Equal(new Vector2(400, 300), fb.anchoredPosition);
        // 50 right of the touch is half the radius, so both read 0.5 and neither background moves.
        f.OnDrag(At(450, 300));
        d.OnDrag(At(450, 300));
        Assert.Equal((0.5f, 0.5f), (f.Horizontal, d.Horizontal));
        Assert.Equal(new Vector2(400, 300), db.anchoredPosition);
        // 200 right is 2 radii, so both read 1. The floating background stays at 400. The dynamic
        // one follows to 600 - 100 = 500, keeping the touch exactly one radius away.
        f.OnDrag(At(600, 300));
        d.OnDrag(At(600, 300));
        Assert.Equal((1f, 1f), (f.Horizontal, d.Horizontal));
        Assert.Equal(new Vector2(400, 300), fb.anchoredPosition);
        Assert.Equal(new Vector2(500, 300), db.anchoredPosition);
        // Release hides both backgrounds and zeroes the axes.
        f.OnPointerUp(At(600, 300));
        d.OnPointerUp(At(600, 300));
        Assert.False(fb.gameObject.activeSelf || db.gameObject.activeSelf);
        Assert.Equal((0f, 0f), (f.Horizontal, d.Horizontal));
    }

    [Fact] // E2, joystick
    public void PlayerController_MovesThePlayerOnlyWhileTheJoystickIsOffCentre()
    {
        var j = Stick<FixedJoystick>(out _);
        // With walkSpeed 10, full deflection is expected to move the player about 10 units a
        // second.
        var p = Add<PlayerScript>("Player", s => { s.walkSpeed = 10; s.joystick = j; });
        // The controller's _joystick field is filled by name with the same stick the player uses.
        Add<PlayerController>(p.gameObject, c => { Engine.Set(c, "_joystick", j); c.player = p.gameObject; });
        Engine.Run(1);
        Assert.Equal(Vector3.zero, p.transform.position);
        // (100, 0) is a full radius to the right, so horizontal is 1 and the player moves about 10
        // along x in 1 s.
        j.OnPointerDown(At(100, 0));
        Engine.Run(1);
        Assert.InRange(p.transform.position.x, 9.7f, 10.3f);
        // With W also held, the player again travels about 10 in that second, measured from (10,
        // 0, 0). Stick and keyboard together are not expected to double the speed.
        Engine.KeyDown(KeyCode.W);
        Engine.Run(1);
        Assert.InRange((p.transform.position - new Vector3(10, 0, 0)).magnitude, 9.7f, 10.3f);
        // With both released, the position stays the same over a further second.
        Engine.KeyUp(KeyCode.W);
        j.OnPointerUp(At(100, 0));
        var at = p.transform.position;
        Engine.Run(1);
        Assert.Equal(at, p.transform.position);
    }

    [Fact] // E3
    public void JoystickPlayerExample_PushesTheRigidbodyAlongXAndZ()
    {
        var j = Stick<VariableJoystick>(out _);
        var rb = Add<Rigidbody>("Ball");
        Add<JoystickPlayerExample>(rb.gameObject, e => { e.speed = 10; e.variableJoystick = j; e.rb = rb; });
        // (60, 80) gives axes (0.6, 0.8). Speed 10 therefore pushes x and z in the ratio 0.6/0.8 =
        // 0.75, and y stays 0.
        j.OnPointerDown(At(60, 80));
        Engine.Run(1);
        // After 1 s the x velocity is about 6, which is 10 × 0.6.
        Assert.InRange(rb.velocity.x, 5.8f, 6.2f);
        Assert.Equal(0f, rb.velocity.y);
        Assert.Equal(0.75f, rb.velocity.x / rb.velocity.z, 4);
        Assert.Equal(0.75f, rb.transform.position.x / rb.transform.position.z, 4);
    }
}
