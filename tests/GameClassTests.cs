/*
 * Exercises game components through the shared test base: each test sets a component's fields
 * before it activates, then advances the engine by single steps or timed runs and checks
 * transforms, sprites, audio and movement. The Step right after construction lets a component
 * start before the test changes the state it reads. Ranges are used wherever a result builds up
 * over a timed run.
 */
using UnityEngine;
using Xunit;

/// <summary>The game classes that src/ was missing, through the scripts that use them.</summary>
public class GameClassTests : EngineTest
{
    [Fact] // A54
    public void QuarterSpawnScript_PlacesTheQuarterFourUnitsAboveTheChosenLocation()
    {
        var point = Obj("Point").transform;
        point.position = new Vector3(5, 0, 7);
        // With only one entry in newLocation, any location the selector picks must be this point,
        // so the expected position is fixed.
        var selector = Add<AILocationSelectorScript>("Selector", s => s.newLocation = new[] { point });
        var quarter = Add<QuarterSpawnScript>("Quarter", q => { q.wanderer = selector; q.location = selector.transform; });
        Engine.Step();
        // Point (5, 0, 7) raised by 4 on y gives (5, 4, 7).
        Assert.Equal(new Vector3(5, 4, 7), quarter.transform.position);
    }

    [Fact] // A55
    public void TapePlayerScript_PlayClosesTheTapeAndDeafensBaldiUntilTimeStops()
    {
        var baldi = Add<BaldiScript>("Baldi");
        var closed = new Sprite { name = "closed" };
        var tape = Add<TapePlayerScript>("Tape", t => { t.baldi = baldi; t.closedSprite = closed; t.sprite = Add<SpriteRenderer>("TapeSprite"); });
        var source = tape.gameObject.AddComponent<AudioSource>();
        source.clip = Clip("tape", 60);
        Engine.Step();
        tape.Play();
        Engine.Run(1);
        Assert.Same(closed, tape.sprite.sprite);
        Assert.True(source.isPlaying);
        Assert.InRange(baldi.antiHearingTime, 28.9f, 29.1f);
        // A time scale of zero must pause the tape's audio on the next step, and setting it back
        // to one must resume it.
        Time.timeScale = 0;
        Engine.Step();
        Assert.False(source.isPlaying);
        Time.timeScale = 1;
        Engine.Step();
        Assert.True(source.isPlaying);
    }

    [Fact] // A56
    public void CameraScript_FollowsThePlayerWhileEnabled()
    {
        var player = Obj("Player");
        var camera = Add<CameraScript>("Camera", c => { c.player = player; c.offset = new Vector3(0, 2, 0); });
        player.transform.position = new Vector3(3, 0, 4);
        Engine.Step();
        // Player at (3, 0, 4) plus offset (0, 2, 0) gives (3, 2, 4).
        Assert.Equal(new Vector3(3, 2, 4), camera.transform.position);
        camera.enabled = false;
        player.transform.position = new Vector3(9, 0, 9);
        Engine.Step();
        // While disabled, the camera keeps its last position even though the player moved to (9,
        // 0, 9).
        Assert.Equal(new Vector3(3, 2, 4), camera.transform.position);
    }

    [Fact] // E2, keys
    public void PlayerScript_WalksWithWAndRunsWithLeftShift()
    {
        var player = Add<PlayerScript>("Player", p => { p.walkSpeed = 10; p.runSpeed = 20; });
        Engine.Step();
        Engine.KeyDown(KeyCode.W);
        Engine.Run(1);
        Assert.InRange(player.transform.position.z, 9.7f, 10.3f);
        Engine.KeyDown(KeyCode.LeftShift);
        Engine.Run(1);
        // One second at walkSpeed 10 puts z near 10; with LeftShift also held, the next second
        // adds runSpeed 20, so z ends near 30.
        Assert.InRange(player.transform.position.z, 29.4f, 30.6f);
        Engine.KeyUp(KeyCode.W);
        Engine.KeyDown(KeyCode.A);
        Engine.Run(1);
        // LeftShift is still held, so one second of A moves the player about 20 units along
        // negative x.
        Assert.InRange(player.transform.position.x, -20.6f, -19.4f);
    }
}
