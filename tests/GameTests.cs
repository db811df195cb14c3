/*
 * Tests drive the game only through Program.Frame, Program.Get and the status line that Frame
 * returns. xUnit makes a new instance for each test, so the constructor runs before every test. It
 * resets the static timeScale, which a test that pauses leaves at 0, and reloads Nivel1 from
 * scratch.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One test for each thing the game does, through the example's scene and frame loop, from a new scene.
public class GameTests
{
    public GameTests()
    {
        Time.timeScale = 1;
        SceneManager.sceneLoaded = Program.Build;
        SceneManager.LoadScene("Nivel1");
    }

    static Vector3 Position(string name) => Program.Get(name).transform.position;

    /// <summary>
    /// Here left raises x by 2 and right lowers it, and x stays between -2 and 2.
    /// </summary>
    [Fact]
    public void LeftAndRightMoveTwoLanesNotPastTheOuterOnes()
    {
        // The last two: a key counts once, whether its frame has two physics steps or none.
        foreach (var (keys, steps, x) in new[] { ("left", 1, 2f), ("left", 1, 2f), ("right", 1, 0f), ("right", 1, -2f), ("right", 1, -2f), ("left", 2, 0f), ("left", 0, 2f) })
        {
            Program.Frame(keys, steps);
            Program.Frame("");
            Assert.Equal(x, Position("Player").x);
        }
    }

    [Fact]
    public void UpJumpsToJumpHeightAndLands()
    {
        // One up frame then fourteen empty ones, 0.3 s of frame time: the peak must equal the
        // jumpHeight 3 set in Build, and the player must be back at 0.
        var heights = new[] { "up" }.Concat(Enumerable.Repeat("", 14)).Select(keys => { Program.Frame(keys); return Position("Player").y; }).ToList();
        Assert.Equal(3f, heights.Max());
        Assert.Equal(0f, heights.Last());
    }

    [Fact]
    public void PickupCountsOnceAndTheObstacleNothing()
    {
        Assert.Contains("score \" 0\"", Program.Frame(""));
        // After the touch Find no longer sees the coin, so the second touch sends nothing and only
        // Moneda2 adds to the score.
        Program.Frame("touch Moneda1");
        Assert.Null(GameObject.Find("Moneda1"));
        Program.Frame("touch Moneda1");
        Assert.Contains("score \" 2\"", Program.Frame("touch Moneda2"));
        Assert.Contains("score \" 2\"", Program.Frame("touch Roca"));
    }

    [Fact]
    public void ObstacleTakesHealthAndEndsTheGameAtZero()
    {
        // With health 2 the second hit is the last one.
        Program.Get("Player").GetComponent<PlayerMove1>().health = 2;
        Assert.Contains("health 1 score \" 0\" CV hidden timeScale 1", Program.Frame("touch Roca"));
        Assert.StartsWith("player gone score \" 0\" CV shown timeScale 0", Program.Frame("touch Roca"));
    }

    [Fact]
    public void FloorBlocksMoveAndTheLeaderJumpsBack()
    {
        var floor = Program.Get("Suelo").GetComponent<Bloque>();
        var (leader, follower) = (floor.bloque1, floor.bloque2);
        // Each frame moves both blocks 0.4 forward. On the third frame the leader goes to -182.2 -
        // 357.4 = -539.6, and the two fields swap.
        Assert.Contains("floor 174.40 -183.00", Program.Frame(""));
        Assert.Contains("floor 174.80 -182.60", Program.Frame(""));
        Assert.Contains("floor -182.20 -539.60", Program.Frame(""));
        Assert.Same(follower, floor.bloque1);
        Assert.Same(leader, floor.bloque2);
    }

    [Fact]
    public void PlatformGoesThroughItsPointsAndBackToTheFirst()
    {
        var path = Enumerable.Range(0, 45).Select(_ => { Program.Frame(""); return Position("Plataforma"); }).ToList();
        // at carries each match forward as the next search start, so the points must be reached in
        // order; an exact zero distance works because MoveTowards returns the target itself.
        int at = 0;
        foreach (var point in new[] { "Punto1", "Punto2", "Punto0" })
            Assert.True((at = path.FindIndex(at, p => Vector3.Distance(p, Position(point)) == 0)) > 0, point);
    }

    [Fact]
    public void PickupTurnsOneHundredDegreesASecond()
    {
        // Fifty frames make 1 s of deltaTime, so the angle is in degrees per second.
        for (int i = 0; i < 50; i++) Program.Frame("");
        Assert.Equal(100f, Program.Get("Moneda1").transform.eulerAngles.y, 3);
    }

    [Fact]
    public void SpacePausesEverything()
    {
        var paused = Program.Frame("space");
        Assert.Contains("timeScale 0", paused);
        Assert.Equal(paused, Program.Frame("left up"));
    }

    [Fact]
    public void CargarNivelRestoresTimeAndStartsAnew()
    {
        var first = Program.Frame("");
        Program.Frame("left");
        Program.Frame("touch Moneda1");
        Program.Frame("space");
        // Both lines come from the first frame of a fresh scene, so they match only if the click
        // rebuilds everything and sets timeScale back to 1.
        Assert.Equal(first, Program.Frame("click Nivel1"));
    }
}
