/*
 * Drives the Speed scene and checks taps chosen by caseAction, interstitial and rewarded ads on
 * deaths, and the order in which blocks are drawn up to the win. For three modes it also checks
 * the rule that updates the saved best score and deaths.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

public class SpeedTests
{
    static GameObject Player()
    {
        return GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>
    /// caseAction picks what the next tap does, and the 0.1 s wait lets the turn, jump or slide
    /// take effect.
    /// </summary>
    static void Tap(int caseAction)
    {
        Player().GetComponent<ThirdPersonUserControlSpeed>().caseAction = caseAction;
        Play.Do("click Player Action", "wait 0.1");
    }

    [Fact]
    public void TapsTurnJumpOrSlideByCaseActionAndTheBestReachesTheMenu()
    {
        Play.Load("Speed");
        Play.Do("click Player Action");
        Assert.False(Play.Shown("tapToBeginTab"));
        Assert.True(Player().transform.forward == Vector3.forward);
        // Case 1 turns right and case 2 turns back to forward, while case 4 slides and case 3
        // jumps.
        Tap(1);
        Assert.True(Player().transform.forward == Vector3.right);
        Tap(2);
        Assert.True(Player().transform.forward == Vector3.forward);
        Tap(4);
        Assert.Equal("slideSound", Player().GetComponent<AudioSource>().lastPlayed.name);
        Tap(3);
        Assert.True(Player().GetComponent<Rigidbody>().velocity.y > 0);
        // One coin gives a best score of 1, which the menu's speed count then shows.
        Play.Do("touch Blocks", "touch Coin");
        Assert.Equal(1f, PlayerPrefs.GetFloat("best_score_speed"));
        Play.Do("click MenuScenceUI LoadGame Menu");
        Assert.Equal("1", Play.Text("speedCount"));
    }

    [Fact]
    public void InterstitialShowsOnEveryEighthDeathAndTheOfferShowsTheRewardedVideo()
    {
        Play.Load("Speed");
        // With nine lives, the offer to continue is shown after the loop's nine deaths.
        ScoreManagerAll.instance.curLives = 9;
        Play.Do("touch Blocks");
        string said = "";
        for (int i = 1; i <= 9; i++)
        {
            said += Play.Do("touch Block", "wait 1.1");
            // The only interstitial comes at the eighth death.
            Assert.Equal(i < 8 ? 0 : 1, Regex.Matches(said, "Interstitial ad shown").Count);
        }
        Assert.True(Play.Shown("fiveMoreLives"));
        Assert.Contains("Rewarded video ad shown", Play.Do("click PlayerManagerAll FiveMoreLives"));
        Assert.Equal("50", Play.Text("liveTextCount"));
    }

    [Fact]
    public void EveryBlockIsDrawnOnceFirstListFirstAndTheLastCoinWins()
    {
        Play.Load("Speed");
        List<int> ids = new List<int>();
        string said = "";
        for (int i = 0; i < 4; i++)
        {
            Play.Do("touch Blocks");
            ids.Add(Host.Find("Blocks").GetComponent<BlocksAll>().ID);
            said = Play.Do("touch Coin");
            // Only the fourth coin prints the win.
            Assert.Equal(i == 3, said.Contains("win"));
        }
        // IDs 1 and 2 come out, in either order, before 3 and 4.
        Assert.Equal(new[] { 1, 2 }, new SortedSet<int>(ids.GetRange(0, 2)));
        Assert.Equal(new[] { 3, 4 }, new SortedSet<int>(ids.GetRange(2, 2)));
        Play.Do("wait 2.1");
        Assert.True(Play.Shown("completeAllLevel"));
    }

    /// <summary>
    /// Sets the coins and deaths, saves, and returns the stored best as "score/deaths".
    /// </summary>
    static string Save(string mode, float coins, float deaths)
    {
        GameManagerAll.instance.curCoin = coins;
        ScoreManagerAll.instance.curDeaths = deaths;
        ScoreManagerAll.instance.SaveBestScoreProgress();
        return PlayerPrefs.GetFloat("best_score_" + mode) + "/" + PlayerPrefs.GetFloat("best_death_" + mode);
    }

    [Fact]
    public void EqualCoinsOnlyLowerTheBestDeathsAndMoreCoinsReplaceBoth()
    {
        foreach (string mode in new[] { "Jump", "Speed", "Zigzag" })
        {
            Play.Load(mode);
            string m = mode.ToLower();
            PlayerPrefs.SetFloat("best_score_" + m, 5);
            PlayerPrefs.SetFloat("best_death_" + m, 3);
            // Starting from 5/3: equal coins with more deaths keep it, and equal coins with fewer
            // deaths lower the deaths. Fewer coins change nothing even with 0 deaths, and more
            // coins replace both values.
            Assert.Equal("5/3", Save(m, 5, 4));
            Assert.Equal("5/2", Save(m, 5, 2));
            Assert.Equal("5/2", Save(m, 4, 0));
            Assert.Equal("6/9", Save(m, 6, 9));
        }
    }
}
