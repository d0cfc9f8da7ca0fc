/*
 * Runs Main end to end: Play joins the commands into standard input, captures standard output
 * until the input runs out or the game quits, and returns the non-empty lines. Each test compares
 * these lines, which hold scene reports, sounds and per-frame state, with an expected sequence.
 * The engine's scene and input state is static and outlives a run, and Main starts each run from
 * Menu.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    static string[] Play(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Console.SetOut(output);
        Program.Main();
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Theory]
    [InlineData("Level01", "Level02")]
    [InlineData("Level02", "Level03")]
    [InlineData("Level03", "Level04")]
    [InlineData("Level04", "End")]
    public void GoalLeadsOnOnlyOnceTheNoteIsTaken(string level, string next)
    {
        // The first Goal touch leaves the level unchanged; after the note sounds, the same touch
        // loads the next scene.
        Assert.Equal(new[] { "scene " + level, "scene " + level, "sound note", "scene " + level, "scene " + next },
            Play("goto " + level, "touch Goal", "touch Note", "touch Goal"));
    }

    [Fact]
    public void WalkingIsCappedAndKeepsItsFacingAndAJumpLeavesOnlyThePlatform()
    {
        // Horizontal speed moves by 2 per frame toward the pressed side and stays within 3: it
        // goes 0, 2, 3, then left gives 1 and wait keeps it. Each frame adds speed times 0.02 to
        // x, giving 0.04 and then 0.10. The second jump, made off the platform, sounds but leaves
        // the vertical speed at 3.
        Assert.Equal(new[]
        {
            "at (0.04, 0.00) speed (2.00, 0.00) flipX False walking True",
            "at (0.10, 0.00) speed (3.00, 0.00) flipX False walking True",
            "sound jump", "at (0.16, 0.06) speed (3.00, 3.00) flipX False walking False",
            "at (0.18, 0.12) speed (1.00, 3.00) flipX True walking True",
            "at (0.20, 0.18) speed (1.00, 3.00) flipX True walking False",
            "sound jump", "at (0.22, 0.24) speed (1.00, 3.00) flipX True walking False",
        }, Play("goto Level01", "right", "right", "jump", "left", "wait", "jump").Where(line => line != "scene Level01"));
    }

    [Fact]
    public void NoJumpWithNoPlatformBelow()
    {
        string[] output = Play("goto Level01", "right", "right", "right", "right", "right", "jump");
        // The range [^3..^1] drops the final scene line. Five right frames bring x to 0.28, and
        // the jump frame adds 0.06 with no vertical speed.
        Assert.Equal(new[] { "sound jump", "at (0.34, 0.00) speed (3.00, 0.00) flipX False walking False" }, output[^3..^1]);
    }

    [Fact]
    public void SpikesReloadTheLevelOnlyForTheCharacter()
    {
        Assert.Equal(new[] { "scene Level01", "sound note", "scene Level01", "scene Level01", "scene Level01", "sound note", "scene Level01" },
            Play("goto Level01", "touch Note", "touch Spikes", "touch Goal", "touch Note"));
        // Goal is not the character, so Spikes must not reload the level, and the Note taken just
        // before stays gone.
        GameObject.Find("Spikes").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find("Goal") });
        Assert.Null(GameObject.Find("Note"));
    }

    [Fact]
    public void ButtonsLoadListedScenesAndQuit()
    {
        // An unlisted scene only logs and leaves Menu active; after quit the loop stops, so wait
        // prints nothing.
        Assert.Equal(new[]
        {
            "Scene 'Nowhere' couldn't be loaded because it has not been added to the build settings", "scene Menu",
            "scene Level01", "Application is quitting", "scene Level01",
        }, Play("goto Nowhere", "goto Level01", "quit", "wait"));
    }
}
