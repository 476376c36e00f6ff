/*
 * Each fact starts from a fresh Level.Build and uses Play to run a number of frames with the same
 * keys held. It then checks the player's body, the head state, the switch colours, the door, the
 * blade, the ghost and the name of any loaded scene. The movement numbers follow from speeds of 10
 * per second over frames of 0.02 s, which is 0.2 units a frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test builds the level of example/ and plays it a frame at a time, as the start does.
public class LevelTests {
    static Rigidbody Body => Level.player.GetComponent<Rigidbody>();
    /// <summary>
    /// This is null while no thrown head is in the scene.
    /// </summary>
    static GameObject Thrown => Engine.scene.Find(g => g.tag == "Head");
    static Color Colour(GameObject trigger) => trigger.GetComponent<Renderer>().material.color;

    static void Play(int frames, params string[] keys) {
        for (int i = 0; i < frames; i++) Engine.Frame(keys);
    }

    [Fact]
    public void ArrowsWalkAndNoKeyStops() {
        Level.Build();
        Play(1, "right");
        Assert.Equal(10, Body.velocity.x);
        Play(1);
        Assert.Equal(0, Body.velocity.x);
        Play(2, "left");
        Assert.Equal(-10, Body.velocity.x);
        // The right frame moved 0.2, the still frame nothing and the two left frames −0.4, so x
        // ends at −0.2; the 3 is the precision in decimal places.
        Assert.Equal(-0.2f, Level.player.transform.position.x, 3);
    }

    [Fact]
    public void UpJumpsFromTheGroundOnly() {
        Level.Build();
        Play(2);
        Assert.True(Player.S.on_ground);
        Play(1, "up");
        Assert.Equal(10, Body.velocity.y);
        Play(1);
        Assert.False(Player.S.on_ground);

        Level.Build();
        // Lifted to y 5, the 2-high player spans y 4 to 6, clear of the ground's top at 0.
        Level.player.transform.position = new Vector3(0, 5, 0);
        Play(3, "up");
        Assert.Equal(0, Body.velocity.y);
    }

    [Fact]
    public void BThrowsTheHeadAndTakesItBackNearby() {
        Level.Build();
        Play(1, "b");
        Play(1);
        Assert.Equal(Head_state.detatched, Player.S.head_state);
        Assert.False(Level.player.GetComponent<SphereCollider>().enabled);
        Assert.False(Level.player.transform.FindChild("Head").gameObject.activeSelf);
        Assert.Equal(10, Thrown.GetComponent<Rigidbody>().velocity.x);
        // This counts as a new press because b was not held in the frame before, which GetKeyDown
        // requires.
        Play(1, "b");
        Assert.Equal(Head_state.attatched, Player.S.head_state);
        Assert.Null(Thrown);

        Play(1, "left");
        Play(1, "left", "b");
        Assert.Equal(-10, Thrown.GetComponent<Rigidbody>().velocity.x);
        // At 10 per second the head travels about 2 units in these 10 frames, and the test expects
        // the next press to leave it detached.
        Play(10);
        Play(1, "b");
        Assert.Equal(Head_state.detatched, Player.S.head_state);
    }

    [Fact]
    public void ThrownHeadOnTheSwitchOpensTheDoor() {
        Level.Build();
        // Holding b through all 30 frames throws only once, since only the first of them is a
        // press.
        Play(30, "b");
        Assert.Equal("door_open", Level.door.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Level.door.GetComponent<BoxCollider>().enabled);
        Assert.Equal(Color.green, Colour(Level.door_switch));
        // 50 frames at 0.2 carry the player 10 units, to the door at x 10.
        Play(50, "right");
        Assert.Equal(Level.door.GetComponent<Open_Door>().nest_level_name, SceneManager.loaded);
    }

    [Fact]
    public void ThrownHeadLowersTheSpikeSoThePlayerWalksOnToTheGhost() {
        Level.Build();
        Play(50, "left");
        Assert.Equal("Second_Level", SceneManager.loaded);

        Level.Build();
        Play(1, "left");
        Play(1, "left", "b");
        Play(40);
        Assert.False(Level.spike.activeSelf);
        Assert.Equal(Color.green, Colour(Level.spike_switch));
        // Starting from x −0.4, 95 frames left end near x −19.4, close to the ghost at x −20.
        Play(95, "left");
        Assert.Null(SceneManager.loaded);
        Play(100);
        Assert.Equal("Fourth_Level", SceneManager.loaded);
    }

    [Fact]
    public void BladeSwingsAndEndsThePlayerWhoPassedTheShutDoor() {
        Level.Build();
        var angles = Enumerable.Range(0, 100).Select(_ => { Play(1); return Level.blade.transform.localEulerAngles.z; }).ToList();
        Assert.Equal(-30, angles.Min(), 3);
        Assert.Equal(30, angles.Max(), 3);
        // 80 frames at 0.2 take the player 16 units, past the door at x 10 to the blade at x 15.
        Play(80, "right");
        Assert.Equal("Third_Level", SceneManager.loaded);
        Assert.NotEqual(Color.green, Colour(Level.door_switch));
    }

    [Fact]
    public void GhostTurnsAtNineAndZeroAndMeetsTheThrownHead() {
        Level.Build();
        var heights = Enumerable.Range(0, 300).TakeWhile(_ => SceneManager.loaded == null).Select(i => {
            // Frames 148 and 149 repeat the left throw from the spike test.
            Engine.Frame(i == 148 ? ["left"] : i == 149 ? ["left", "b"] : []);
            return Level.ghost.transform.position.y;
        }).ToList();
        Assert.InRange(heights.Max(), 9, 9.1f);
        Assert.InRange(heights.Min(), -0.1f, 0);
        Assert.True(heights.Last() > 0.5f);
        Assert.Equal("Fourth_Level", SceneManager.loaded);
    }

    [Fact]
    public void HeadIsBlockedOnlyWhileAttached() {
        Level.Build();
        // This places a wall at head height just to the right of the head, which sits at (0, 1.5).
        new GameObject("Wall").AddComponent<BoxCollider>().transform.position = new Vector3(0.55f, 1.5f, 0);
        var head = Level.player.transform.FindChild("Head").GetComponent<Head>();
        Assert.True(head.Blocked(Vector3.right));
        Assert.False(head.Blocked(Vector3.left));
        Play(1, "b");
        Assert.False(head.Blocked(Vector3.right));
    }
}
