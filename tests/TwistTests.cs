/*
 * Drives the Twist scene and checks the tap and drag controls, and which blocks and how many items
 * are drawn as coins cross fifty-coin steps. It also checks the speed cap and floor, the order of
 * ground notes, and how pausing keeps the time scale.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TwistTests
{
    [Fact]
    public void TapBeginsThenJumpsAndDragTwistsTheCurrentBlockOnlyWhileAirborne()
    {
        Play.Load("Twist");
        Transform grounds = ((BlocksTwist)GameManagerAll.instance.currentBlock).Grounds.transform;
        // A physics step runs for each 0.02 s, so each tap is given 0.05 s to take effect.
        Play.Do("click MovementInputTwist PointerUp", "wait 0.05", "axis Mouse X 5", "click MovementInputTwist OnDrag");
        Assert.False(Play.Shown("tapToBeginTab"));
        // The first tap only begins the run, so the drag sent while grounded leaves the block
        // unturned.
        Assert.Equal(0f, grounds.rotation.eulerAngles.z);

        string said = Play.Do("click MovementInputTwist PointerUp", "wait 0.05", "click MovementInputTwist OnDrag", "show");
        Assert.True(Host.Find("Player").GetComponent<Rigidbody>().velocity.y > 0);
        Assert.Contains("sound gameMusic: tapSound", said);
        // Mouse X is still 5, and one drag while airborne turns the block to 10 degrees.
        Assert.Equal(10f, grounds.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void BlockPoolAndItemOddsSwitchExactlyAtFiftyCoinStepsSoLevelOneBlocksLeaveAtLevelThree()
    {
        Play.Load("Twist");
        // At 49 coins only level one blocks are drawn, at 50 the pool moves to blocks 3 to 5, and
        // at 100 to blocks 4 to 6, where blocks 1 to 3 no longer come.
        Assert.Equal(new HashSet<string> { "BlocksTwist1", "BlocksTwist2", "BlocksTwist3" }, Draw(48, out int levelOneItems));
        Assert.Equal(new HashSet<string> { "BlocksTwist3", "BlocksTwist4", "BlocksTwist5" }, Draw(49, out _));
        Assert.Equal(new HashSet<string> { "BlocksTwist4", "BlocksTwist5", "BlocksTwist6" }, Draw(99, out int levelThreeItems));
        // Items come 1 in 2 at level 1 and 1 in 4 at level 3.
        Assert.InRange(levelThreeItems, 1, levelOneItems - 1);
    }

    /// <summary>
    /// The blocks drawn, and the items they carry, when each entry brings the coins to one more than
    /// the given count.
    /// </summary>
    static HashSet<string> Draw(float coins, out int items)
    {
        HashSet<string> names = new HashSet<string>();
        items = 0;
        for (int i = 0; i < 30; i++)
        {
            // Coins are reset before every draw so each one starts from the same count.
            GameManagerAll.instance.curCoin = coins;
            Play.Do("touch BlocksTwist");
            GameObject block = Host.Find("BlocksTwist");
            // The first 12 characters keep the block's base name and drop whatever follows it.
            names.Add(block.name.Substring(0, 12));
            items += block.GetComponentsInChildren<HeartAll>().Length + block.GetComponentsInChildren<HourGlassAll>().Length;
        }
        return names;
    }

    [Fact]
    public void CoinsSpeedUpToTheCapAndReduceSpeedStopsAtOne()
    {
        Play.Load("Twist");
        GameManagerAll game = GameManagerAll.instance;
        // Two coins from 1.78 reach the 1.8 cap, and the time scale follows the run speed.
        game.curSpeed = 1.78f;
        Play.Do("touch BlocksTwist", "touch BlocksTwist");
        Assert.Equal(1.8f, game.curSpeed);
        Assert.Equal(1.8f, Time.timeScale);
        // ReduceSpeed takes 0.1 off, but from 1.05 it stops at 1 rather than 0.95.
        Play.Do("click GameManagerTwist ReduceSpeed");
        Assert.Equal(1.7f, Time.timeScale, 3);
        game.curSpeed = 1.05f;
        Play.Do("click GameManagerTwist ReduceSpeed");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void GroundNotesWalkUpThenBackDown()
    {
        Play.Load("Twist");
        string notes = "";
        for (int i = 0; i < 8; i++)
        {
            Play.Do("touch GroundTwist");
            // Dropping the first four characters of the clip name leaves the note letter.
            notes += GameManagerAll.instance.gameMusic.lastPlayed.name.Substring(4);
        }
        Assert.Equal("CDEGEDCD", notes);
    }

    [Fact]
    public void UnPauseRestoresTheRunSpeedAndKeepsATimeSlowGoing()
    {
        Play.Load("Twist");
        Play.Do("touch BlocksTwist", "click GameManagerTwist Pause");
        Assert.Equal(0f, Time.timeScale);
        Play.Do("click GameManagerTwist UnPause");
        // One block lifts the run speed to 1.04, which UnPause restores.
        Assert.Equal(1.04f, Time.timeScale, 3);
        Play.Do("click GameManagerTwist TimeWraith", "click GameManagerTwist Pause", "click GameManagerTwist UnPause", "wait 0.5");
        // A time slow begun before the pause still holds the scale at 0.5 afterwards.
        Assert.Equal(0.5f, Time.timeScale);
    }
}
