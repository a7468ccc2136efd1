/*
 * Drives the board scene through the host's commands and checks the printed screen: texts, board
 * rows, object positions and active states. Each test reloads the scene after seeding
 * UnityEngine.Random, and a later Play continues the same scene. The engine stub keeps the scene,
 * scripts, time and input in static fields, which is why the assembly runs its tests one at a
 * time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BoardTests
{
    /// <summary>Runs the commands, then returns the screen as the example prints it.</summary>
    internal static string Play(params string[] commands)
    {
        foreach (var command in commands)
            Host.Run(command);
        return Host.Screen();
    }

    /// <summary>
    /// Keeps only lines of exactly seven characters drawn from . B R, which are the board rows, top
    /// row first, joined by spaces.
    /// </summary>
    static string Board(string screen) => string.Join(" ", screen.Split('\n').Where(l => l.Length == 7 && l.All(".BR".Contains)));

    static string NewGame(params string[] commands)
    {
        // Seeding before the load makes every UnityEngine.Random draw in the loaded scripts repeat
        // from run to run.
        UnityEngine.Random.InitState(11);
        // Load resets the player loop, so each test starts from an empty scene, time zero and an
        // empty log.
        Host.Load("board");
        return Play(commands);
    }

    [Fact]
    public void NewGameShowsEmptyBoardTargetsAndBlueToMove()
    {
        var screen = NewGame();
        foreach (var text in new[] { "Level 1", "Score 0", "Chosen null", "Step 0", "SwapNoCD", "blue :0  / 23", "red :0  / 26" })
            Assert.Contains(text, screen);
        // Splitting on a string yields one more piece than it has matches, so three pieces plus
        // one means three CD :0 texts.
        Assert.Equal(3, screen.Split("CD :0").Length - 1);
        Assert.Equal(string.Join(" ", Enumerable.Repeat(".......", 7)), Board(screen));
        // The trailing newline proves the object is active, since an inactive one has " inactive"
        // printed right after its position.
        Assert.Contains("blueGlow(Clone) (-300, 0, 0)\n", screen);
        Assert.Contains("redGlow(Clone) (-300, 0, 600) inactive", screen);
        Assert.Contains("arrow1 (-200, 0, 200)\n", screen);
        Assert.Contains("arrow2 (-200, 0, 400) inactive", screen);
        // For example, the cell at row 4, column 4 sits at (600, -210, 200), the same spot
        // Host.Cell computes from gm at the origin.
        Assert.All(Object.FindObjectsOfType<chessScript>(), c => Assert.Equal(
            new Vector3(c.thisheight * 100 + 200, -210, c.thiswidth * 100 - 200), c.transform.position));
    }

    [Fact]
    public void SidesAlternateWithEachPlacedPiece()
    {
        var screen = NewGame("click 1 1");
        // After blue places its piece, blue's glow goes inactive and red's becomes active.
        Assert.Contains("blueGlow(Clone) (-300, 0, 0) inactive", screen);
        Assert.Contains("redGlow(Clone) (-300, 0, 600)\n", screen);
        screen = Play("click 7 7");
        // Row 7 gives x = 7 * 100 + 200 = 900 and column 7 gives z = 7 * 100 - 200 = 500; the
        // marker sits 100 higher and 20 lower in z, as at 4 4 with (600, -110, 180).
        Assert.Contains("redMark(Clone) (900, -110, 480)", screen);
        Assert.Contains("blueGlow(Clone) (-300, 0, 0)\n", screen);
        Assert.Contains("redGlow(Clone) (-300, 0, 600) inactive", screen);
    }

    [Fact]
    public void PlacingAddsPieceMarkerAndStepAndAPlacedPieceIgnoresClicks()
    {
        var screen = NewGame("click 4 4");
        Assert.Contains("Step 1", screen);
        Assert.Contains("blueMark(Clone) (600, -110, 180)", screen);
        Assert.Contains("blue :9  / 23", screen);
        // Clicking the occupied cell again leaves Step at 1 and places no red marker.
        screen = Play("click 4 4");
        Assert.Contains("Step 1", screen);
        Assert.DoesNotContain("redMark", screen);
        screen = Play("click 4 5");
        Assert.Contains("Step 2", screen);
        Assert.Contains("redMark(Clone) (600, -110, 280)", screen);
        Assert.Equal("....... ....... ..BRBR. ..BBR.. ..BRBR. ....... .......", Board(screen));
        Assert.Contains("blue :6  / 23", screen);
        Assert.Contains("red :5  / 26", screen);
    }

    [Fact]
    public void PatternsSquareCornerCrossAreClippedAtTheEdge()
    {
        var screen = NewGame("click 1 1", "click 7 7", "click 1 7");
        // Rows print from row 1 down to row 7 with column 1 leftmost, so cell 1 1 is the first
        // character and 7 7 the last.
        Assert.Equal("BB...BB BB....B ....... ....... ....... .....R. ......R", Board(screen));
        Assert.Contains("blue :7  / 23", screen);
        Assert.Contains("red :2  / 26", screen);
    }

    [Fact]
    public void PatternKeysChooseOnlyWhileTheCooldownIsZero()
    {
        Assert.Contains("arrow2 (-200, 0, 400)\n", NewGame("key 2"));
        var screen = Play("key 3");
        Assert.Contains("arrow3 (-200, 0, 600)\n", screen);
        Assert.Contains("arrow2 (-200, 0, 400) inactive", screen);
        // After pattern 1 is used at 4 4, the choice moves to arrow2, and the later key 1 does not
        // bring arrow1 back.
        screen = Play("key 1", "click 4 4", "key 1");
        Assert.Contains("arrow1 (-200, 0, 200) inactive", screen);
        Assert.Contains("arrow2 (-200, 0, 400)\n", screen);
    }

    [Fact]
    public void CooldownsLockTheUsedPatternLowerTheOthersAndSearchPicksTheFirstFree()
    {
        var screen = NewGame("click 4 4", "key 3", "click 1 1");
        Assert.Contains("CrossCDtext: CD :1 | SquarCDtext: CD :1 | CornerCDtext: CD :0", screen);
        Assert.Contains("arrow2 (-200, 0, 400)\n", screen);
        screen = Play("click 7 7");
        Assert.Contains("CrossCDtext: CD :0 | SquarCDtext: CD :0 | CornerCDtext: CD :1", screen);
        Assert.Contains("arrow1 (-200, 0, 200)\n", screen);
    }

    [Fact]
    public void SpaceEndsTheRound()
    {
        var screen = NewGame("click 4 4", "key space");
        Assert.Contains("Lvtext: Level 2 | Scoretext: Score 10000 | Chosentext: Chosen Love | Steptext: Step 1 | CrossCDtext: CD :0 | SquarCDtext: CD :1 | CornerCDtext: CD :0", screen);
        Assert.Contains("arrow2 (-200, 0, 400)\n", Play("key 2"));
    }

    [Fact]
    public void VirtueButtonsSetTheChoice()
    {
        NewGame();
        Assert.Contains("Chosen Freedom", Play("send gm ChosenFreedom"));
        Assert.Contains("Chosen Justice", Play("send gm ChosenJustice"));
        Assert.Contains("Chosen Love", Play("send gm ChosenLove"));
    }

    [Fact]
    public void MeetingBothTargetsShowsTheWinOnce()
    {
        // After these seven moves and the next six, neither side's win has appeared yet.
        NewGame("click 5 5", "click 6 4", "click 7 3", "click 3 2", "click 3 5", "click 6 7", "click 4 2");
        var screen = Play("click 2 2", "click 3 7", "click 2 3", "click 3 4", "click 6 1", "click 1 6");
        Assert.DoesNotContain("p1(Clone)", screen);
        // The empty command runs exactly one more frame, since Run treats a blank line as no
        // command and still calls Frame.
        screen = Play("click 6 5", "");
        Assert.Contains("blue :23  / 23", screen);
        Assert.Contains("red :26  / 26", screen);
        // Single also proves the win spawns its object only once across the extra frame.
        Assert.Single(Object.FindObjectsOfType<GameObject>(), g => g.name == "p1(Clone)");
        Assert.Single(Object.FindObjectsOfType<GameObject>(), g => g.name == "p2(Clone)");
    }

    [Fact]
    public void SpheresTurnThirtyDegreesASecondInScaledTime()
    {
        NewGame();
        var sphere = GameObject.Find("SphereBlue").transform;
        float start = sphere.eulerAngles.y;
        // wait 1 runs frames while i < round(1 / 0.125) = 8, which is 7 frames, plus Run's final
        // one: 8 frames of 0.125 s, one second.
        Play("wait 1");
        Assert.Equal(start + 30, sphere.eulerAngles.y);
        Time.timeScale = 2;
        // At time scale 2 each frame's deltaTime is 0.25, so the same 8 frames are 2 scaled
        // seconds, 60 more degrees, start + 90 in all.
        Play("wait 1");
        Assert.Equal(start + 90, sphere.eulerAngles.y);
    }
}
