/*
 * Checks components that react to contact. Each test builds objects with Obj, Add and Text, places
 * the component with Place, and drives a body onto it with Touch. It then asserts on what the
 * component changed: active flags, text, audio recorded in Engine.Played, scenes in
 * Engine.LoadedScenes, and logs in Engine.Logs. Timed follow-ups are checked by advancing the
 * engine with Engine.Run and reading the state just before and just after each expected moment.
 * Bodies start at x = -50 and components sit at x = 0, 10 or 20, so nothing overlaps until Touch
 * moves a body.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ContactTests : EngineTest
{
    /// <summary>
    /// Creates a tagged object with a BoxCollider and parks it at x = -50, away from every placed
    /// component, so it only touches one when Touch moves it there.
    /// </summary>
    static GameObject Body(string name, string tag = "Untagged")
    {
        var g = Obj(name);
        g.tag = tag;
        g.transform.position = new Vector3(-50, 0, 0);
        g.AddComponent<BoxCollider>();
        return g;
    }
    /// <summary>
    /// Moves the component's object to (x, 0, 0) and adds a BoxCollider to it. The collider is a
    /// trigger by default; pass false for components that react to solid collisions. Returns the
    /// same component so the call can wrap Add.
    /// </summary>
    static T Place<T>(T c, float x = 0, bool trigger = true) where T : Component
    {
        c.transform.position = new Vector3(x, 0, 0);
        c.gameObject.AddComponent<BoxCollider>().isTrigger = trigger;
        return c;
    }
    /// <summary>
    /// Puts the mover 5 units above the target and steps, then puts it exactly on the target and
    /// steps again. The mover is thus seen outside and then inside on consecutive steps, and each
    /// call gives one fresh entry even if the mover was already there.
    /// </summary>
    static void Touch(GameObject mover, Component at)
    {
        mover.transform.position = at.transform.position + Vector3.up * 5;
        Engine.Step();
        mover.transform.position = at.transform.position;
        Engine.Step();
    }
    /// <summary>
    /// kv must alternate a string member name and its value, so its length must be even. Each pair
    /// goes to Engine.Set in order.
    /// </summary>
    static void Set(object o, params object[] kv)
    {
        for (int i = 0; i < kv.Length; i += 2) Engine.Set(o, (string)kv[i], kv[i + 1]);
    }

    [Fact] // B1
    public void ActivateOnTouch_TriggeringObjectShowsTargetAndHidesItself_2CopiesSprite()
    {
        var player = Body("Player");
        var shown = Obj("Shown", false);
        var a = Place(Add<ActivateOnTouch>("A", s => { s.objectToActivate = shown; s.triggeringObject = player; }));
        // An untagged body that is not triggeringObject touches first, so the later assert shows
        // that only the assigned object activates the target.
        Touch(Body("Other"), a);
        Assert.False(shown.activeSelf);
        Touch(player, a);
        Assert.True(shown.activeSelf && !a.gameObject.activeSelf);
        var sprite = new Sprite { name = "s" };
        var shown2 = Add<SpriteRenderer>(Obj("Shown2", false));
        // The second variant sits at x = 10 with a solid collider. Its own SpriteRenderer holds
        // the sprite that Assert.Same later expects, as the very same instance, on the shown
        // object's renderer.
        var a2 = Place(Add<ActivateOnTouch2>("A2", s => { s.objectToActivate = shown2.gameObject; s.triggeringObject = player; }), 10, false);
        a2.gameObject.AddComponent<SpriteRenderer>().sprite = sprite;
        Touch(player, a2);
        Assert.True(shown2.gameObject.activeSelf && !a2.gameObject.activeSelf);
        Assert.Same(sprite, shown2.sprite);
    }

    [Fact] // B2
    public void AudioTextChanger_PlayerEntrySwapsClipsHoldsZeroFor7sThen13AndClip4()
    {
        // Every clip is 60 s long, so none ends on its own within the roughly 7 s this test
        // covers.
        AudioClip c1 = Clip("c1", 60), c2 = Clip("c2", 60), c3 = Clip("c3", 60), c4 = Clip("c4", 60);
        var s1 = Add<AudioSource>("S1", s => s.clip = c1);
        var s2 = Add<AudioSource>("S2");
        s1.Play();
        var text = Text("5");
        var t = Place(Add<AudioTextChanger>("T", a => { a.audioSource1 = s1; a.audioSource2 = s2; a.audioClip1 = c1; a.audioClip2 = c2; a.audioClip3 = c3; a.audioClip4 = c4; a.textMeshPro = text; }));
        Touch(Body("Player", "Player"), t);
        // A single entry by a Player-tagged body swaps both sources: S1 from c1 to c2 and S2 to
        // c3, and both are playing.
        Assert.True(s1.clip == c2 && s1.isPlaying && s2.clip == c3 && s2.isPlaying);
        Engine.Run(3);
        // Writing "9" at 3 s and reading "0" again at 6.8 s shows the component keeps rewriting
        // the text to zero during the hold, not only once.
        text.text = "9";
        Engine.Run(3.8f);
        Assert.Equal("0", text.text);
        // At 7.2 s after entry (3 + 3.8 + 0.4) the text reads "13" and S1 has moved on to c4, so
        // the switch falls between 6.8 s and 7.2 s.
        Engine.Run(0.4f);
        Assert.Equal("13", text.text);
        Assert.True(s1.clip == c4 && s1.isPlaying);
    }

    [Fact] // B3
    public void BaldiGoFling_PlayerEntryPlaysClipThenFreesRigidbodyFor2s()
    {
        var clip = Clip("fling", 1);
        var rb = Add<Rigidbody>("TutorBaldi", r => r.constraints = RigidbodyConstraints.FreezeAll);
        var f = Place(Add<BaldiGoFling>("Fling", b => { b.audioClip = clip; b.tutorBaldi = rb.gameObject; }));
        // The AudioSource goes on the fling object itself. The test at the end of the file shows
        // that without it the entry plays nothing.
        f.gameObject.AddComponent<AudioSource>();
        var player = Body("Player", "Player");
        Touch(player, f);
        Assert.Contains(clip, Engine.Played);
        // The rigidbody is still fully frozen at 5.4 s and unconstrained by 5.6 s.
        Engine.Run(5.4f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, rb.constraints);
        Engine.Run(0.2f);
        Assert.Equal(RigidbodyConstraints.None, rb.constraints);
        // Two seconds later the constraints become X and Y position plus rotation, which leaves Z
        // position free, not FreezeAll again.
        Engine.Run(2);
        Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation, rb.constraints);
        Touch(player, f);
        // A second entry adds no clip, so the fling fires only once per component.
        Assert.Single(Engine.Played);
    }

    [Fact] // B4
    public void SceneChangers_TheRightObjectsContactLoadsTheSceneOnce()
    {
        var player = Body("Player", "Player");
        var other = Body("Other");
        // A sits at x = 0 and B at x = 10, both with solid colliders; C sits at x = 20 with a
        // trigger.
        var a = Place(Add<ChangeSceneOnCollision>("A", s => s.sceneName = "SA"), 0, false);
        var b = Place(Add<SceneChanger>("B", s => { s.targetSceneName = "SB"; s.triggeringObject = player; }), 10, false);
        var c = Place(Add<SceneChangeOnTouch>("C", s => { s.touchingObject = player; s.sceneToLoad = "SC"; }), 20);
        Touch(other, a);
        Touch(player, a);
        // B and C each get an untagged touch and then two player touches. The expected list holds
        // exactly one load per component, in order, so neither a wrong object nor a repeat contact
        // loads again.
        foreach (Component s in new Component[] { b, c }) { Touch(other, s); Touch(player, s); Touch(player, s); }
        Assert.Equal(new[] { "SA", "SB", "SC" }, Engine.LoadedScenes);
    }

    [Fact] // B5
    public void ChangeTextOnTagTouch_TaggedEntryZeroesTextHurtsWidensFovThenAddsAfter2s()
    {
        TextMeshProUGUI target = Text("7"), other = Text("3"), health = Text();
        var cam = Add<Camera>("Cam");
        GameObject hit = Obj("HitRull", false), ret = Obj("Return"), dmg = Obj("Damage", false);
        // The first five members are assigned by name through Set. HitRull, Return and Damage are
        // assigned directly.
        var t = Place(Add<ChangeTextOnTagTouch>("T", c => { Set(c, "specificTag", "Enemy", "targetText", target, "otherText", other, "healthText", health, "mainCamera", cam); c.HitRull = hit; c.Return = ret; c.Damage = dmg; }));
        Touch(Body("E", "Enemy"), t);
        // The health text starts empty, yet reads "98" after one Enemy-tagged entry, while the
        // target text is zeroed.
        Assert.Equal(new[] { "0", "98" }, new[] { target.text, health.text });
        Assert.True(hit.activeSelf && dmg.activeSelf && !ret.activeSelf);
        Engine.Run(0.5f);
        // Half a second after the hit the field of view has been widened into the 90 to 100 range.
        Assert.InRange(cam.fieldOfView, 90f, 100f);
        Engine.Run(1.6f);
        // By 2.1 s the delayed step has run: other text "5", target "6.2", health unchanged at
        // "98". The hit objects are swapped back and the field of view is restored to 60.
        Assert.Equal(new[] { "5", "6.2", "98" }, new[] { other.text, target.text, health.text });
        Assert.True(!hit.activeSelf && !dmg.activeSelf && ret.activeSelf);
        Assert.Equal(60f, cam.fieldOfView);
    }

    [Fact] // B6
    public void CloneOnCollision_PlayerCollisionClonesPickupOncePerCooldown()
    {
        var template = Obj("Template", false);
        var c = Place(Add<CloneOnCollision>("C", s => { s.objectToClone = template; s.cooldownTime = 5; }), 0, false);
        var player = Body("Player", "Player");
        Touch(Body("Other"), c);
        // Only the Player-tagged body produces a clone. Clones are looked up by the name
        // Pickup_BSODA.
        Assert.Null(GameObject.Find("Pickup_BSODA"));
        Touch(player, c);
        var clone = GameObject.Find("Pickup_BSODA");
        // The clone is active even though its template was created inactive.
        Assert.True(clone.activeSelf);
        // Renaming the first clone keeps it out of later Find calls, so those calls only see newer
        // clones.
        clone.name = "First";
        // With cooldownTime = 5, a touch at 4 s makes no clone and a touch at 5 s makes one.
        Engine.Run(4);
        Touch(player, c);
        Assert.Null(GameObject.Find("Pickup_BSODA"));
        Engine.Run(1);
        Touch(player, c);
        Assert.NotNull(GameObject.Find("Pickup_BSODA"));
    }

    [Fact] // B7
    public void CollisionHandler_TargetEntryAddsQuarterPlaysSoundHidesItself_NonNumericNothing()
    {
        var sound = Clip("touch", 1);
        TextMeshProUGUI t1 = Text(), t2 = Text();
        var src = Add<AudioSource>("Src");
        var a = Place(Add<CollisionHandler>("A", h => { h.scoreText = t1; h.audioSource = src; h.touchSound = sound; }));
        var b = Place(Add<CollisionHandler>("B", h => { h.scoreText = t2; h.audioSource = src; h.touchSound = sound; }), 10);
        var target = Body("T", "Target");
        // One step before any contact turns the empty score text into "0.00".
        Engine.Step();
        Assert.Equal("0.00", t1.text);
        t1.text = "1.75";
        t2.text = "abc";
        Touch(target, a);
        Touch(target, b);
        // The score goes from 1.75 to 2.00, a rise of 0.25 for one Target-tagged entry.
        Assert.Equal("2.00", t1.text);
        Assert.False(a.gameObject.activeSelf);
        // Both handlers share one source, so a single recorded clip shows that B's touch on
        // non-numeric text played nothing.
        Assert.Single(Engine.Played);
        Assert.Equal("abc", t2.text);
        // On "abc" B leaves the text as it was and stays active, while A hid itself.
        Assert.True(b.gameObject.activeSelf);
    }

    [Fact] // B8
    public void CollisionSaver_ContactSavesKey_VisibilityCheckerShowsObjectsOnNextStart()
    {
        GameObject g2 = Obj("G2"), g3 = Obj("G3");
        Add<VisibilityChecker>("V", v => { v.gameObject2 = g2; v.gameObject3 = g3; });
        var player = Body("Player");
        var s = Place(Add<CollisionSaver>("S", c => c.targetObject = player), 0, false);
        Touch(Body("Other"), s);
        // An untagged contact writes no ObjectVisibility key. G2 and G3, created with plain Obj,
        // have ended up hidden.
        Assert.False(g2.activeSelf || g3.activeSelf || PlayerPrefs.HasKey("ObjectVisibility"));
        Touch(player, s);
        Assert.Equal(1, PlayerPrefs.GetInt("ObjectVisibility"));
        // The saved key survives Engine.Reset, as the fresh checker built after it shows both
        // objects.
        Engine.Reset();
        g2 = Obj("G2", false);
        g3 = Obj("G3", false);
        Add<VisibilityChecker>("V", v => { v.gameObject2 = g2; v.gameObject3 = g3; });
        Engine.Step();
        Assert.True(g2.activeSelf && g3.activeSelf);
    }

    [Fact] // B9
    public void VisibilityOnContact_ShowsOneObjectAndHidesTheOtherOrItself()
    {
        var player = Body("Player", "Player");
        GameObject show = Obj("Show", false), hide = Obj("Hide"), show2 = Obj("Show2", false), map = Obj("Map");
        var a = Place(Add<CollisionVisibilityToggle>("A", s => { s.objectToMakeVisible = show; s.objectToMakeInvisible = hide; s.specificCollider = player; }));
        var b = Place(Add<SelfHidingObject>("B", s => s.objectToShow = show2), 10);
        var c = Place(Add<MapRevealScript>("C", s => s.mapPiece = map), 20);
        // One step before any contact leaves the map piece hidden.
        Engine.Step();
        Assert.False(map.activeSelf);
        Touch(player, a);
        Touch(player, b);
        Touch(player, c);
        Assert.True(show.activeSelf && !hide.activeSelf && !a.gameObject.activeSelf);
        Assert.True(show2.activeSelf && !b.gameObject.activeSelf);
        // The map revealer keeps its own object active, unlike A and B, which hide themselves.
        Assert.True(map.activeSelf && c.gameObject.activeSelf);
    }

    [Fact] // B10
    public void ConstantTextSetter_ReadsZeroWhileInsideAnd11TwoSecondsAfterLeaving()
    {
        var text = Text("5");
        var player = Body("Player");
        var c = Place(Add<ConstantTextSetter>("C", s => { s.textMeshPro = text; s.triggeringObject = player; }));
        Touch(Body("Other"), c);
        Assert.Equal("5", text.text);
        Touch(player, c);
        // While the player stays inside, the text reads "0" at every half second up to 3 s.
        for (int i = 0; i < 6; i++)
        {
            Engine.Run(0.5f);
            Assert.Equal("0", text.text);
        }
        // (0, 5, 0) lies off the trigger at x = 0, so this counts as leaving.
        player.transform.position = Vector3.up * 5;
        Engine.Run(1.5f);
        Assert.Equal("0", text.text);
        // After leaving, the text is still "0" at 1.5 s and reads "11" at 2.1 s.
        Engine.Run(0.6f);
        Assert.Equal("11", text.text);
    }

    [Fact] // B11
    public void CustomTeleportOnTouch_MovesPlayerPlaysSoundShowsObjectsFor15s_CooldownIgnoresReentry_LaterReentryRestartsIt()
    {
        var sound = Clip("tp", 1);
        var src = Add<AudioSource>("Src");
        // Here the player is a CharacterController object, not a Body, and it starts at the
        // origin.
        var player = Add<CharacterController>("Player").gameObject;
        var target = Obj("Target");
        target.transform.position = new Vector3(50, 0, 0);
        GameObject o1 = Obj("O1", false), o2 = Obj("O2", false);
        var text = Text();
        var tp = Place(Add<CustomTeleportOnTouch>("TP", c => Set(c, "playerObject", player, "teleportTargetObject", target, "objectsToShow", new[] { o1, o2 }, "countdownText", text, "audioSource", src, "teleportSound", sound)));
        Touch(player, tp);
        Assert.Equal(target.transform.position, player.transform.position);
        Assert.Contains(sound, Engine.Played);
        Assert.True(o1.activeSelf && o2.activeSelf);
        Assert.Equal("15", text.text);
        Engine.Run(1);
        // A re-entry 1 s after a teleport leaves the player standing on the component, so that
        // entry was ignored.
        Touch(player, tp);
        Assert.Equal(tp.transform.position, player.transform.position);
        Engine.Run(4);
        // Re-entry 5 s after the first teleport moves the player again and plays a second sound.
        Touch(player, tp);
        Assert.Equal(target.transform.position, player.transform.position);
        Assert.Equal(2, Engine.Played.Count);
        // The countdown restarts with the second teleport. 14.8 s later it shows "1" and the
        // objects are still shown; at 15 s it shows "0" and both are hidden.
        Engine.Run(14.8f);
        Assert.Equal("1", text.text);
        Assert.True(o1.activeSelf && o2.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal("0", text.text);
        Assert.False(o1.activeSelf || o2.activeSelf);
    }

    [Fact] // B11
    public void CustomTeleportOnTouchCrabsAndNeighbor_TeleportWithSoundThenIgnoreEntriesFor10s()
    {
        var sound = Clip("tp", 1);
        var src = Add<AudioSource>("Src");
        var player = Body("Player");
        var target = Obj("Target");
        target.transform.position = new Vector3(50, 0, 0);
        GameObject o1 = Obj("O1", false), o2 = Obj("O2", false);
        var crabs = Place(Add<CustomTeleportOnTouchCrabs>("Crabs", c => Set(c, "playerObject", player, "teleportTargetObject", target, "audioSource", src, "teleportSound", sound, "objectToActivate1", o1, "objectToActivate2", o2)));
        var nb = Place(Add<CustomTeleportOnTouchNeighbor>("N", c => Set(c, "playerObject", player, "teleportTargetObject", target, "audioSource", src, "teleportSound", sound)), 10);
        // For each variant, the first touch teleports and the second, within the cooldown, leaves
        // the player on the component.
        foreach (Component t in new Component[] { crabs, nb })
        {
            Touch(player, t);
            Assert.Equal(target.transform.position, player.transform.position);
            Touch(player, t);
            Assert.Equal(t.transform.position, player.transform.position);
        }
        Assert.Equal(2, Engine.Played.Count);
        Assert.True(o1.activeSelf && o2.activeSelf);
        // Ten seconds later the Crabs variant teleports again.
        Engine.Run(10);
        Touch(player, crabs);
        Assert.Equal(target.transform.position, player.transform.position);
    }

    [Fact] // B12
    public void DisappearOnTouch_ItemHolderShowingRequiredTextureRemovesIt_OtherTextureNothing()
    {
        var sound = Clip("poof", 1);
        var d = Place(Add<DisappearOnTouch>("D", c => Set(c, "requiredTexture", new Texture2D(1, 1) { name = "Key" }, "disappearSound", sound)), 0, false);
        var holder = Body("Holder", "ItemHolder");
        // The holder shows a texture named "Rock", which differs from the required one.
        var img = Add<RawImage>(holder, r => r.texture = new Texture2D(1, 1) { name = "Rock" });
        Touch(holder, d);
        Assert.True(d.gameObject.activeSelf);
        Assert.Empty(Engine.Played);
        // This Key texture is a separate instance from the required texture, yet the touch removes
        // the component's object.
        img.texture = new Texture2D(1, 1) { name = "Key" };
        Touch(holder, d);
        Assert.False(d.gameObject.activeSelf);
        Assert.Contains(sound, Engine.Played);
    }

    [Fact] // B13
    public void GameObjectCollisionHandler_TargetTakesScoreAndHealthWithCooldown_LoadsSceneAtZero()
    {
        TextMeshProUGUI score = Text("4"), health = Text("20");
        var sound = Clip("hit", 1);
        var g = Place(Add<GameObjectCollisionHandler>("G", c => { c.scoreText = score; c.healthText = health; c.audioSource = Add<AudioSource>("Src"); c.touchSound = sound; c.sceneToLoad = "Over"; }));
        var t = Body("T", "Target");
        Touch(t, g);
        // One Target entry lowers the score from 4 to 2.50 and the health from 20 to 10.
        Assert.Equal(new[] { "2.50", "10" }, new[] { score.text, health.text });
        Assert.Single(Engine.Played);
        // A touch at 4 s changes nothing. At 5 s the score goes from 2.50 to 1.00 and the health
        // from 10 to 0, which loads "Over".
        Engine.Run(4);
        Touch(t, g);
        Assert.Equal("2.50", score.text);
        Engine.Run(1);
        Touch(t, g);
        Assert.Equal(new[] { "1.00", "0" }, new[] { score.text, health.text });
        Assert.Equal(new[] { "Over" }, Engine.LoadedScenes);
        // Once the scene has loaded, a later touch changes no score and loads nothing more.
        Engine.Run(5);
        Touch(t, g);
        Assert.Equal("1.00", score.text);
        Assert.Single(Engine.LoadedScenes);
    }

    [Fact] // B14
    public void HealthAndSpeed_DamageEntryHurtsShowsHitRaisesPitchWidensFov_ThenSpeeds12And13_5()
    {
        TextMeshProUGUI hp = Text(), ps = Text(), es = Text();
        GameObject vis = Obj("V", false), inv = Obj("I"), av = Obj("AV", false), ai = Obj("AI"), hit = Obj("Hit", false);
        var clip = Clip("ouch", 1);
        var other = Add<AudioSource>("O");
        var cam = Add<Camera>("Cam");
        var h = Place(Add<HealthAndSpeed>("H", c => { c.healthText = hp; c.playerSpeedText = ps; c.enemySpeedText = es; c.visibleObject = vis; c.invisibleObject = inv; c.alternativeVisibleObject = av; c.alternativeInvisibleObject = ai; c.audioClip = clip; c.audioSource = Add<AudioSource>("S"); c.anotherAudioSource = other; c.mainCamera = cam; c.Gameobjecttovisiblewhenhit = hit; }));
        var e = Body("E", "Damage");
        Touch(e, h);
        // The health text starts empty and reads "98" after one Damage-tagged entry.
        Assert.Equal("98", hp.text);
        Assert.Contains(clip, Engine.Played);
        Assert.True(vis.activeSelf && !inv.activeSelf && hit.activeSelf);
        // The other source's pitch is raised to 1.03.
        Assert.Equal(1.03f, other.pitch, 3);
        Engine.Run(0.3f);
        // At 0.3 s after the hit the field of view lies between 75 and 80.
        Assert.InRange(cam.fieldOfView, 75f, 80f);
        Engine.Run(0.8f);
        // By 1.1 s the alternative objects are swapped and the hit marker is hidden. The field of
        // view is back at 60, and the speeds read "10" and "0".
        Assert.True(av.activeSelf && !ai.activeSelf && !hit.activeSelf);
        Assert.Equal(60f, cam.fieldOfView);
        Assert.Equal(new[] { "10", "0" }, new[] { ps.text, es.text });
        Engine.Run(1);
        Assert.Equal(new[] { "12", "13.5" }, new[] { ps.text, es.text });
        // Two more hits, then 2.5 s: health falls from 98 to 94, and each speed is 2 higher than
        // after the first hit.
        Touch(e, h);
        Touch(e, h);
        Engine.Run(2.5f);
        Assert.Equal(new[] { "94", "14", "15.5" }, new[] { hp.text, ps.text, es.text });
    }

    [Fact]
    public void BaldiGoFling_WithoutAudioSourceOrBaldiLogsErrorsAndEntryDoesNothing()
    {
        var f = Place(Add<BaldiGoFling>("Fling", b => b.audioClip = Clip("fling", 1)));
        Touch(Body("Player", "Player"), f);
        Assert.Empty(Engine.Played);
        // Entries starting with "Log" are filtered out, so only the two reference errors remain,
        // in this order.
        Assert.Equal(new[] { "Error: No AudioSource component found on this GameObject. Please add one.", "Error: TutorBaldi GameObject reference is missing." }, Engine.Logs.Where(l => !l.StartsWith("Log")));
    }

    [Fact]
    public void GameObjectCollisionHandler_NonNumericHealthLogsErrorButStillTakesScoreAndPlays()
    {
        TextMeshProUGUI score = Text("3"), health = Text("x");
        var sound = Clip("hit", 1);
        var g = Place(Add<GameObjectCollisionHandler>("G", c => { c.scoreText = score; c.healthText = health; c.audioSource = Add<AudioSource>("Src"); c.touchSound = sound; c.sceneToLoad = "Over"; }));
        Touch(Body("T", "Target"), g);
        // The score still drops from 3 to 1.50 and the clip plays. The health text stays "x" and
        // no scene is loaded.
        Assert.Equal(new[] { "1.50", "x" }, new[] { score.text, health.text });
        Assert.Contains("Error: Health Text is not a valid number!", Engine.Logs);
        Assert.Single(Engine.Played);
        Assert.Empty(Engine.LoadedScenes);
    }
}
