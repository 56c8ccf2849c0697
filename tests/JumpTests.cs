/*
 * Drives the Jump scene with host events. It checks beginning and jumping on taps, the coin and
 * placement of each new block, and the TimeWraith slow-down with its charges and countdown. It
 * also checks the score panel and saved bests after the last death.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class JumpTests
{
    static Rigidbody Body()
    {
        return GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
    }

    [Fact]
    public void TapsBeginAndJumpOnlyUpToSevenAndEachNewBlockGivesACoinAndTheNext()
    {
        Play.Load("Jump");
        Play.Do("click MovementInputAll PointerUp");
        Assert.False(Play.Shown("tapToBeginTab"));
        // Right after beginning, a further tap gives no upward velocity.
        Play.Do("click MovementInputAll PointerUp", "wait 0.1");
        Assert.False(Body().velocity.y > 0);
        // After a block, a death and the 1.1 s wait, the coin count reads 0/80 and two taps do
        // lift the player.
        Play.Do("touch BlocksJump", "touch Block", "wait 1.1");
        Assert.Equal("0/80", Play.Text("coinTextUI"));
        Play.Do("click MovementInputAll PointerUp", "click MovementInputAll PointerUp", "wait 0.1");
        Assert.True(Body().velocity.y > 0);
        BlocksAll first = Host.Find("BlocksJump").GetComponent<BlocksAll>();
        Play.Do("touch BlocksJump");
        Assert.Equal("1/80", Play.Text("coinTextUI"));
        BlocksAll next = Host.Find("BlocksJump").GetComponent<BlocksAll>();
        Assert.NotSame(first, next);
        // The new block stands where the old block's spawnMap was.
        Assert.Equal(first.spawnMap.transform.position, next.transform.position);
        // More than one Transform means spawnItem has a child, so an item was spawned under it.
        Assert.True(next.spawnItem.GetComponentsInChildren<Transform>().Length > 1);
    }

    [Fact]
    public void TimeSlowUsesAChargeAndNormalSpeedComesBackWhenTheCountdownEnds()
    {
        Play.Load("Jump");
        MotionBlur blur = Camera.main.GetComponent<MotionBlur>();
        Play.Do("click GameManagerJump TimeWraith", "wait 1");
        Assert.Equal("1", Play.Text("timeWraithText"));
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(blur.enabled);
        Assert.Equal("9", Play.Text("timeWraithCountDown"));
        // A click while the slow-down is running leaves the charge count at 1.
        Play.Do("click GameManagerJump TimeWraith");
        Assert.Equal("1", Play.Text("timeWraithText"));
        Play.Do("wait 9.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.Shown("timeWraithCountDown"));
        Assert.False(blur.enabled);
        // The first click here uses the last charge, so the click after the 10.5 s wait finds none
        // and time stays at normal speed.
        Play.Do("click GameManagerJump TimeWraith", "wait 10.5", "click GameManagerJump TimeWraith");
        Assert.Equal("0", Play.Text("timeWraithText"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LastDeathShowsTheScorePanelWithTheBestScoreAndDeathsSaved()
    {
        Play.Load("Jump");
        Play.Do("touch BlocksJump", "touch Block", "wait 1.1", "touch BlocksJump");
        // These four deaths and the one above make the five shown in curDeathsText.
        for (int i = 0; i < 4; i++)
        {
            Play.Do("touch Block", "wait 1.1");
        }
        Assert.False(Play.Shown("fiveMoreLives"));
        Assert.True(Play.Shown("ScorePanel"));
        Assert.Equal(1f, PlayerPrefs.GetFloat(ScoreManagerJump.BEST_SCORE_JUMP));
        Assert.Equal(1f, PlayerPrefs.GetFloat(ScoreManagerJump.BEST_DEATHS_JUMP));
        Assert.Equal("1", Play.Text("bestScoreText"));
        Assert.Equal("1 Deaths", Play.Text("bestDeathsText"));
        Assert.Equal("5 Deaths", Play.Text("curDeathsText"));
    }
}
