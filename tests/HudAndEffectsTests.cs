/*
 * Checks the hud and effects scenes through the same host commands as the board tests, reusing
 * BoardTests.Play through the static import. Each test loads its scene fresh, and assertions read
 * the printed screen or the objects found by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static BoardTests;

public class HudAndEffectsTests
{
    [Fact]
    public void LevelHudStartsAtZeroAndSpaceRunsTheRoundUpdates()
    {
        Host.Load("hud");
        // The hud scene has no chessScript, so the screen carries no board rows; all its Texts
        // print on one line in field order.
        Assert.Contains("Lvtext: Level 0 | Scoretext: Score 0 | Chosentext: Chosen null | Steptext: Step 0 | CrossCDtext: CD :0 | SquarCDtext: CD :0 | CornerCDtext: CD :0 | SwapCDtext: SwapNoCD", Host.Screen());
        Assert.Contains("Lvtext: Level 1 | Scoretext: Score 10000 | Chosentext: Chosen Love | Steptext: Step 1 | CrossCDtext: CD :0 | SquarCDtext: CD :0 | CornerCDtext: CD :0", Play("key space"));
    }

    [Theory]
    [InlineData("ChosenFreedom", "Chosen Freedom")]
    [InlineData("ChosenJustice", "Chosen Justice")]
    [InlineData("CrossCD", "CrossCDtext: CD :1")]
    [InlineData("CornerCD", "CornerCDtext: CD :1")]
    [InlineData("SquarCD", "SquarCDtext: CD :2")]
    public void LevelHudButtonsUpdateTheirText(string method, string text)
    {
        Host.Load("hud");
        // The target name is the object Scenes.Hud creates, and SendMessage calls the method of
        // that name on its LevelHud.
        Assert.Contains(text, Play("send hud " + method));
    }

    [Fact]
    public void ButtonClickLogsEachButton()
    {
        Host.Load("hud");
        Assert.Contains("log: Clicked the button with an image", Play("gui 59 59"));
        Assert.Contains("log: Clicked the button with text", Play("gui 10 70"));
        // The stub counts a click inside a rectangle with left and top edges included and right
        // and bottom edges excluded, so 10 65 falls between the two buttons.
        Assert.DoesNotContain("log:", Play("gui 10 65"));
    }

    [Fact]
    public void PickerButtonsChooseTheExplosionAndTheSliderSetsTimeScale()
    {
        Host.Load("effects");
        var explosion = GameObject.Find("picker").GetComponent<ExplosionAtPoint>();
        Play("gui 250 40");
        Assert.Equal("explosion3", explosion.explosionPrefab.gameObject.name);
        Play("gui 130 79");
        Assert.Equal("explosion2", explosion.explosionPrefab.gameObject.name);
        Assert.Contains("time scale 7.5", Play("gui 320 135"));
        Play("gui 0 139");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ClickSpawnsTheChosenExplosionAtThePicker()
    {
        Host.Load("effects");
        // The stub reports a left mouse press for any host click, so a point outside every picker
        // button still makes ExplosionAtPoint spawn at the picker's (0, 1, 5).
        Assert.Contains("explosion1(Clone) (0, 1, 5) emitting", Play("gui 300 300"));
    }

    /// <summary>The rubble starts a frame after its spawn; a frame is 0.125 s times the time scale.</summary>
    [Theory]
    [InlineData(1, 8, 23)]
    [InlineData(2, 4, 11)]
    public void RubbleStopsEmittingAfterTimeAndGoesMaxTimeLater(float timeScale, int framesBeforeStop, int framesBeforeGone)
    {
        Host.Load("effects");
        Time.timeScale = timeScale;
        Play("gui 300 300");
        Assert.Contains("explosion1(Clone) (0, 1, 5) emitting", Play(Enumerable.Repeat("", framesBeforeStop).ToArray()));
        Assert.Contains("explosion1(Clone) (0, 1, 5) stopped", Play(""));
        // The stop frame plus these 23 frames make 24 frames, 3 s at 0.125 s each; at time scale
        // 2, 1 + 11 frames of 0.25 s give the same 3 s.
        Assert.Contains("explosion1(Clone)", Play(Enumerable.Repeat("", framesBeforeGone).ToArray()));
        Assert.DoesNotContain("explosion1(Clone)", Play(""));
    }

    [Fact]
    public void SkillsSpawnTheirPartsAtTheirOffsets()
    {
        Host.Load("effects");
        var screen = Host.Screen();
        // Set against the skill objects at (10, 5, 40) and (-10, 0, 0), the parts sit at offsets
        // (0, -4, -31) and (0.2, 0, 0).
        Assert.Contains("bluePart(Clone) (10, 1, 9)", screen);
        Assert.Contains("greenPart(Clone) (-9.8, 0, 0)", screen);
    }
}
