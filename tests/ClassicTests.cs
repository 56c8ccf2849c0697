/*
 * Plays the Classic scene through scripted commands and checks its rules through shown objects, UI
 * text and saved prefs. Each test loads the scene, then issues touches of named objects, clicks of
 * named methods, slider moves and timed waits. The rules covered are coins and sections, deaths
 * and respawn, the extra-lives offer, pickups, pause and settings, colour fades and best score.
 * PlayerPrefs and QualitySettings are static and outlive a test, which is why one test puts the
 * quality level back.
 */
using UnityEngine;
using Xunit;

public class ClassicTests
{
    [Fact]
    public void TakingASectionsCoinCountsItAndBuildsTheNextSectionWithAnItem()
    {
        Play.Load("Classic");
        Play.Do("touch Blocks");
        Assert.True(Play.Shown("collectAllCoins"));
        Play.Do("touch Coin");
        // The six is the number of sections. The next test takes six coins to finish the run.
        Assert.Equal("1/6", Play.Text("coinTextUI"));
        Assert.Equal(1, PlayerPrefs.GetInt(ScrafLockManager.TOTAL_COIN));
        GameObject next = Host.Find("Blocks");
        Assert.EndsWith("(Clone)", next.name);
        // The coin is checked to sit two levels under the freshly cloned Blocks section.
        Assert.Same(next.transform, Host.Find("Coin").transform.parent.parent);
    }

    [Fact]
    public void CollectingEverySectionsCoinWinsTwoSecondsLater()
    {
        Play.Load("Classic");
        for (int i = 0; i < 6; i++)
        {
            Play.Do("touch Blocks", "touch Coin");
        }
        // The 1.9 and then 0.2 second waits bracket the two-second delay. The panel must be hidden
        // at 1.9 s and shown at 2.1 s.
        Play.Do("wait 1.9");
        Assert.False(Play.Shown("completeAllLevel"));
        Play.Do("wait 0.2");
        Assert.True(Play.Shown("completeAllLevel"));
        Assert.True(Play.Shown("ScorePanel"));
        Assert.Equal("6", Play.Text("curScoreText"));
    }

    [Fact]
    public void SwitchCameraFlipsWhichCameraIsActive()
    {
        Play.Load("Classic");
        Play.Do("click SwitchCam SwitchCamera");
        Assert.False(Play.Shown("Main Camera"));
        Assert.True(Play.Shown("Cam2"));
        Play.Do("click SwitchCam SwitchCamera");
        Assert.True(Play.Shown("Main Camera"));
        Assert.False(Play.Shown("Cam2"));
    }

    [Fact]
    public void DeathTakesALifeAndThePlayerRespawnsASecondLater()
    {
        Play.Load("Classic");
        Play.Do("touch Block");
        // Lives start at five: one death leaves 4, and a heart gives 6.
        Assert.Equal("4", Play.Text("liveTextCount"));
        Assert.Equal("1", Play.Text("deathText"));
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        // Waiting 1.1 s passes the one-second respawn, and the player returns at (0, 0, 2).
        Play.Do("wait 1.1");
        Assert.Equal(new Vector3(0, 0, 2), GameObject.FindGameObjectWithTag("Player").transform.position);
    }

    [Fact]
    public void LastLifeLostOffersFiveMoreLivesAndTheRewardGivesFifty()
    {
        Play.Load("Classic");
        // With a single life left, the next death is the last one.
        ScoreManager.instance.curLives = 1;
        Play.Do("touch Block", "wait 1.1");
        Assert.True(Play.Shown("fiveMoreLives"));
        string said = Play.Do("click PlayerManager FiveMoreLives");
        Assert.Contains("Rewarded video ad shown", said);
        Assert.Equal("50", Play.Text("liveTextCount"));
        Assert.False(Play.Shown("fiveMoreLives"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
    }

    [Fact]
    public void UnansweredOfferEndsTheRunWithTheScorePanel()
    {
        Play.Load("Classic");
        ScoreManager.instance.curLives = 1;
        // The offer is left unanswered through 5.1 seconds, so it lapses.
        Play.Do("touch Block", "wait 1.1", "wait 5.1");
        Assert.False(Play.Shown("fiveMoreLives"));
        Assert.True(Play.Shown("ScorePanel"));
        // A time scale of 0 means the run is left frozen behind the score panel.
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void HeartAddsALifeAndHourGlassATimeSlowCharge()
    {
        Play.Load("Classic");
        Play.Do("touch Heart", "touch HourGlass");
        Assert.Equal("6", Play.Text("liveTextCount"));
        Assert.Equal("3", Play.Text("timeWraithText"));
    }

    [Fact]
    public void PauseFreezesTimeAndSlidersSetQualityAndVolume()
    {
        Play.Load("Classic");
        Play.Do("click GameManger Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Play.Shown("pausePanel"));
        Play.Do("click GameManger UnPause");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Play.Shown("pausePanel"));
        Play.Do("slide qualitySlider 4.6", "click GameManger SliderGraphic qualitySlider",
                "slide volumeSlider 0.25", "click GameManger SliderVolume volumeSlider");
        // A slider value of 4.6 gives level 5.
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        // The stub starts at level 2. Restoring it keeps this static setting from leaking into
        // other tests.
        QualitySettings.SetQualityLevel(2);
        Assert.Equal(0.25f, GameManger.instance.gameAudio.volume);
    }

    [Fact]
    public void GroundSkyAndScarfFadesStartedBeforeAPauseFinishWhilePaused()
    {
        Play.Load("Classic");
        for (int i = 0; i < 3; i++)
        {
            Play.Do("touch Block", "wait 1.1");
        }
        // The third respawn starts a sky change; the coin a ground fade; the toggle a scarf fade.
        Play.Do("touch Coin", "click ColorManagerAll toogleScrafRight", "click GameManger Pause", "wait 1");
        // Each fade keeps running with the time scale at 0, and every colour it leaves must still
        // be a number.
        Assert.False(float.IsNaN(Kit.Mat("Ground").color.r));
        Assert.False(float.IsNaN(Kit.Mat("Skybox").GetColor("_Color1").r));
        Assert.False(float.IsNaN(Kit.Mat("Scarf").color.r));
    }

    [Fact]
    public void BestScoreTakesMoreCoinsWithTheirDeathsAndOnEqualCoinsOnlyFewerDeaths()
    {
        Play.Load("Classic");
        PlayerPrefs.SetFloat(ScoreManager.BEST_SCORE, 1);
        PlayerPrefs.SetFloat(ScoreManager.BEST_DEATHS, 3);
        // The stored best is 1 coin with 3 deaths. Here 1 coin with 1 death ties on coins and has
        // fewer deaths, so deaths become 1.
        Play.Do("touch Blocks", "touch Coin", "touch Block", "wait 1.1");
        Assert.Equal(1f, PlayerPrefs.GetFloat(ScoreManager.BEST_DEATHS));
        // Now 1 coin with 2 deaths ties on coins but is not fewer than 1, so the best is kept.
        Play.Do("touch Block", "wait 1.1");
        Assert.Equal(1f, PlayerPrefs.GetFloat(ScoreManager.BEST_DEATHS));
        // Now 2 coins with 3 deaths has more coins, so both values are replaced, deaths included,
        // even though 3 is more than 1.
        Play.Do("touch Blocks", "touch Coin", "touch Block");
        Assert.Equal(2f, PlayerPrefs.GetFloat(ScoreManager.BEST_SCORE));
        Assert.Equal(3f, PlayerPrefs.GetFloat(ScoreManager.BEST_DEATHS));
    }
}
