/*
 * Drives the Runner scene with mouse and drag events. It checks starting the run, sideways drags
 * held within the track, jumping and sliding, and block spawning at checkpoints. It also checks
 * coins removing entries from the block list until the win, and deaths leading to interstitial and
 * rewarded video ads.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class RunnerTests
{
    static GameObject Player()
    {
        return GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>
    /// Presses at 540, 960, holds the pointer at x, y while sending OnDrag moves times, then
    /// releases.
    /// </summary>
    static void Drag(float x, float y, int moves = 1)
    {
        Play.Do("mouse 540 960", "click MovementInputRunner BeginDrag", "mouse " + x + " " + y);
        for (int i = 0; i < moves; i++)
        {
            Play.Do("click MovementInputRunner OnDrag");
        }
        Play.Do("click MovementInputRunner EndDrag");
    }

    [Fact]
    public void FirstTouchHidesTapToBeginAndStartsTheRun()
    {
        Play.Load("Runner");
        Play.Do("mouse 540 960", "click MovementInputRunner BeginDrag");
        Assert.False(Play.Shown("tapToBeginTab"));
        Assert.True(Player().GetComponent<ThirdPersonUserControlSpeed>().isbegin);
    }

    [Fact]
    public void DraggingSidewaysMovesThePlayerTowardsTheDragWithinTheTrack()
    {
        Play.Load("Runner");
        // A drag 200 px to the right over five moves puts the player part way right, inside 0.1 to
        // 0.9.
        Drag(740, 960, 5);
        float x = Player().transform.position.x;
        Assert.InRange(x, 0.1f, 0.9f);
        // A huge drag stops at the track edge at x 1, and the same drag to the left stops at -1.
        Drag(2540, 960, 200);
        Assert.InRange(Player().transform.position.x, 0.99f, 1f);
        Drag(-2540, 960, 200);
        Assert.InRange(Player().transform.position.x, -1f, -0.99f);
    }

    [Fact]
    public void DraggingUpJumpsAndDraggingDownSlides()
    {
        Play.Load("Runner");
        // Ending above the 960 start jumps; later, ending at 700, below it, slides.
        Drag(540, 1200);
        Play.Do("wait 0.1");
        Assert.True(Player().GetComponent<Rigidbody>().velocity.y > 0);
        Assert.Equal("jumpSound", Player().GetComponent<AudioSource>().lastPlayed.name);
        Play.Do("wait 1");
        Drag(540, 700);
        Play.Do("wait 0.1");
        Assert.Equal("slideSound", Player().GetComponent<AudioSource>().lastPlayed.name);
    }

    [Fact]
    public void CheckpointSpawnsABlockWithAnItemAtEachSpawnPoint()
    {
        Play.Load("Runner");
        Play.Do("touch BlocksRunner");
        BlocksRunner next = Host.Find("BlocksRunner").GetComponent<BlocksRunner>();
        Assert.EndsWith("(Clone)", next.name);
        Assert.Equal(new Vector3(0, 0, 10), next.transform.position);
        // Each of the two spawn points holds itself and one child, hence two Transforms.
        Assert.Equal(2, next.spawnItem.Length);
        Assert.All(next.spawnItem, p => Assert.Equal(2, p.GetComponentsInChildren<Transform>().Length));
    }

    [Fact]
    public void CoinOfEachSpawnedBlockLeavesTheListAndTheLastWins()
    {
        Play.Load("Runner");
        GameManagerRunner game = GameManagerRunner.instance;
        // Two checkpoints and then a coin leave one of the two listed blocks, and the entry left
        // is not the current block's.
        Play.Do("touch BlocksRunner", "touch BlocksRunner", "touch Coin");
        Assert.Equal("1/3", Play.Text("coinTextUI"));
        Assert.Single(game.blockList);
        Assert.NotEqual(game.currentBlock.ID, game.blockList[0].ID);
        // Reaching another block during the win delay spawns nothing and throws nothing.
        Assert.DoesNotContain("Exception", Play.Do("touch BlocksRunner", "touch Coin", "touch BlocksRunner", "wait 2.1"));
        Assert.Empty(game.blockList);
        Assert.True(Play.Shown("completeAllLevel"));
        Assert.True(Play.Shown("ScorePanel"));
        // The coin count of 2 at the win is saved as the best.
        Assert.Equal(2f, PlayerPrefs.GetFloat("best_score_runner"));
    }

    [Fact]
    public void CoinRemovesEveryEntryWithItsBlocksIdAndNoneOnTheStartingBlock()
    {
        Play.Load("Runner");
        GameManagerRunner game = GameManagerRunner.instance;
        // A coin on the starting block neither wins nor removes either of the two entries.
        Assert.DoesNotContain("win", Play.Do("touch CoinRunner"));
        Assert.Equal(2, game.blockList.Count);
        Play.Load("Runner");
        game = GameManagerRunner.instance;
        game.currentBlock.ID = 1;
        // The first entry, ID 1, is doubled, so one coin must remove both copies to leave only ID
        // 2.
        game.blockList.Insert(0, game.blockList[0]);
        Play.Do("touch CoinRunner");
        Assert.Equal(new[] { 2 }, game.blockList.Select(b => b.ID));
    }

    [Fact]
    public void InterstitialShowsOnEveryNinthDeathAndTheOfferShowsTheRewardedVideo()
    {
        Play.Load("Runner");
        ScoreManagerRunner.instance.curLives = 19;
        string said = "";
        for (int i = 0; i < 18; i++)
        {
            said += Play.Do("touch Block", "wait 1.1");
            // Running totals: no interstitial through the eighth death, one from the ninth, and
            // two at the eighteenth.
            Assert.Equal(i < 8 ? 0 : i < 17 ? 1 : 2, Regex.Matches(said, "Interstitial ad shown").Count);
        }
        // This is the nineteenth death, after which FiveMoreLives shows a rewarded video and the
        // lives read 15.
        Play.Do("touch Block", "wait 1.1");
        Assert.Contains("Rewarded video ad shown", Play.Do("click PlayerManagerRunner FiveMoreLives"));
        Assert.Equal("15", Play.Text("liveTextCount"));
    }
}
