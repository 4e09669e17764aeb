/*
 * Runs the host's scenes frame by frame and checks labels, positions, scene names and printed
 * lines against expected values. The constructor gives each test a fresh output writer, resets the
 * static time scale and quit flag, and reloads the menu through Begin. Most tests then load scene
 * "1" directly and feed typed presses through Program.Play. They read objects back by name from
 * the active list, so anything under an inactive parent counts as absent.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene, time, input and PlayerPrefs are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from the scenes the host builds and plays typed presses through its frames.
public class GameTests
{
    /// <summary>
    /// Collects everything printed, such as "sound …", "scene …" and "quit", for the assertions to
    /// search.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        // A game-over test leaves timeScale at 0; without this reset, every later frame would
        // advance nothing.
        Time.timeScale = 1f;
        // Without this reset, a test that quit from the menu would make Play skip every following
        // frame.
        Engine.quit = false;
        Program.Begin();
    }

    /// <summary>
    /// Returns null for objects that are inactive or under an inactive parent, such as the canvas
    /// before game over.
    /// </summary>
    static GameObject Find(string name) => Engine.Active.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Throws if the object is hidden or has no Text component.
    /// </summary>
    static string Label(string name) => Find(name).GetComponent<Text>().text;

    static float Y(string name) => Find(name).transform.position.y;

    static LineRenderer Line => Find("line").GetComponent<LineRenderer>();

    /// <summary>
    /// The Fire1 press lands on frame 90, 180 or 270. The third case leaves the scene at "menu" and
    /// sets quit instead.
    /// </summary>
    [Theory]
    [InlineData("89 Fire1", "1", false)]
    [InlineData("179 Fire1", "credits", false)]
    [InlineData("269 Fire1", "menu", true)]
    public void MenuPicksByTheHeightOfTheSwing(string presses, string scene, bool quit)
    {
        Program.Play(presses);
        Assert.Equal(scene, Engine.scene);
        Assert.Equal(quit, Engine.quit);
    }

    [Fact]
    public void MusicLoopsAfterTheIntro()
    {
        Program.Play("118");
        Assert.Contains("sound start", output.ToString());
        Assert.DoesNotContain("sound loop", output.ToString());
        // Frames 119 to 121 reach the end of the 2 s intro; "loop loop" is the clip named loop
        // printed with the source's loop flag on.
        Program.Play("3");
        Assert.Contains("sound loop loop", output.ToString());
    }

    [Fact]
    public void MarkerRunsAlongTheFormula()
    {
        Engine.Load("1");
        Program.Play("45");
        var marker = Find("player").transform;
        // After 45 frames, x is 4.5 (0.1 per frame at speed 1), and the rotation is the negative
        // of x.
        Assert.Equal(16f, marker.position.y, 3);
        Assert.Equal(4.5f, marker.position.x, 3);
        Assert.Equal(-4.5f, marker.eulerAngles.z, 3);
    }

    [Fact]
    public void CameraStaysAheadOfTheMarker()
    {
        Engine.Load("1");
        Program.Play("30");
        // The camera keeps the same +20 offset on x that Game placed it at.
        Assert.Equal(Find("player").transform.position.x + 20f, Find("camera").transform.position.x, 3);
    }

    [Fact]
    public void FormulaSwitchesAtACommonZeroAfterFifteenSeconds()
    {
        Engine.Load("1");
        // One frame is needed so that Start has run and filled in the label.
        Program.Play("1");
        Assert.Equal("Sin(x)", Label("formula"));
        // Pressing each crossing keeps the round going; the count passes 15 at frame 961, zero comes at 990.
        for (int i = 0; i < 10; i++) Program.Play("89 Fire1");
        // 1 + 10 × 90 = 901 frames so far; 88 more make 989, so the Fire1 press falls on frame
        // 990.
        Program.Play("88");
        Assert.Equal("Sin(x)", Label("formula"));
        Program.Play("Fire1");
        Assert.Equal("Sin(x)*Sin(x/2)", Label("formula"));
    }

    [Fact]
    public void FromTheLastFormulaTheNextIsOneOfTheFirstNine()
    {
        Engine.Load("1");
        // Each press is one frame; 11 steps reach the last formula.
        for (int i = 0; i < 11; i++) Program.Play("RightBracket");
        Assert.Equal("Sin(x)*Sin(x/2)^2*Sin(x/3)", Label("formula"));
        // 960 frames is 16 s at timeScale 1, past the 15 s mark.
        Program.Play("960");
        var calculations = Find("formula").GetComponent<Calculations_Script>().calculations;
        Assert.Contains(Label("formula"), calculations.Take(9));
    }

    [Fact]
    public void DebugKeysStepTheFormula()
    {
        Engine.Load("1");
        Program.Play("RightBracket RightBracket");
        Assert.Equal("Sin(x)*Sin(x/3)", Label("formula"));
        Program.Play("Minus");
        Assert.Equal("Sin(x)*Sin(x/2)", Label("formula"));
    }

    /// <summary>
    /// Presses on frames 90, 88, 86 and 85 give falling points and line widths, and only the last
    /// one costs a life.
    /// </summary>
    [Theory]
    [InlineData("89 Fire1", "5000", "3", "sound great", 5f)]
    [InlineData("87 Fire1", "883", "3", "sound good", 3f)]
    [InlineData("85 Fire1", "1", "3", "sound good", 2f)]
    [InlineData("84 Fire1", "0", "2", "sound bad", 1f)]
    public void PressScoresByDistanceFromTheCentre(string presses, string points, string lives, string sound, float width)
    {
        Engine.Load("1");
        Program.Play(presses);
        Assert.Equal(points, Label("points"));
        Assert.Equal(lives, Label("lives"));
        Assert.Contains(sound, output.ToString());
        Assert.Equal(width, Line.widthMultiplier, 3);
    }

    [Fact]
    public void UnpressedCrossingCostsALife()
    {
        Engine.Load("1");
        // No life is lost through frame 94; the loss appears on frame 95.
        Program.Play("94");
        Assert.Equal("3", Label("lives"));
        Program.Play("1");
        Assert.Equal("2", Label("lives"));
    }

    [Fact]
    public void PressLocksFurtherPressesForAWhile()
    {
        Engine.Load("1");
        // A miss at frame 85 locks the press at the crossing of frame 90, but not the one at 180.
        Program.Play("84 Fire1 4 Fire1");
        Assert.Equal("0", Label("points"));
        // 84 + 1 + 4 + 1 = 90 frames so far, so this press lands on frame 180; the one life lost
        // is the frame-85 miss.
        Program.Play("89 Fire1");
        Assert.Equal("5000", Label("points"));
        Assert.Equal("2", Label("lives"));
    }

    [Fact]
    public void GameOverAtZeroLivesKeepsTheHighScoreOnlyWhenBeatenAndRestarts()
    {
        // PlayerPrefs is static and outlives each test, so the high score is reset here.
        PlayerPrefs.SetInt("HighScore", 0);
        Engine.Load("1");
        // Misses at frames 185, 275 and 365.
        Program.Play("89 Fire1 274");
        Assert.Equal("1", Label("lives"));
        Assert.Null(Find("canvas"));
        // Frame 365 is the third miss, which triggers game over.
        Program.Play("1");
        Assert.Equal("Your Score: 5000", Label("endpoints"));
        Assert.Equal("High Score: 5000", Label("bestscore"));
        // With timeScale 0, deltaTime is 0, so the player stays frozen for the next 10 frames.
        Assert.Equal(0f, Time.timeScale);
        var halted = Find("player").transform.position;
        Program.Play("10");
        Assert.Equal(halted, Find("player").transform.position);

        Program.Play("Fire1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("3", Label("lives"));
        // The second game scores 0 and stays below 5000, so the stored high score is kept.
        Program.Play("400");
        Assert.Equal("Your Score: 0", Label("endpoints"));
        Assert.Equal("High Score: 5000", Label("bestscore"));
    }

    [Fact]
    public void LineEffectWidensAndFades()
    {
        Engine.Load("1");
        // 95 frames in all, 5 of them after the press.
        Program.Play("89 Fire1 5");
        Assert.Equal(5.5f, Line.widthMultiplier, 3);
        Assert.Equal(0.5f, Line.startColor.a, 3);
        // The last step is at 0.1, as the float count falls just below 0 after it.
        Program.Play("4");
        Assert.Equal(5.9f, Line.widthMultiplier, 3);
        Assert.Equal(0.1f, Line.startColor.a, 3);
        // Five more frames leave the width unchanged.
        Program.Play("5");
        Assert.Equal(5.9f, Line.widthMultiplier, 3);
    }

    [Fact]
    public void CreditsReturnToTheMenu()
    {
        Engine.Load("credits");
        // One frame with Fire1 pressed; the scene swap happens at the end of that frame.
        Program.Play("Fire1");
        Assert.Equal("menu", Engine.scene);
    }
}
