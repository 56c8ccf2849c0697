/*
 * Drives the Menu scene and checks the mode menu's saved progress, scene changes from the menu and
 * the score panel, scarf colour browsing and unlocking, and the share and rate buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ModeMenuShowsEachModesBestAndProgress()
    {
        Play.Load("Menu");
        // Set after Play.Load, which clears saved data, so the mode menu opened next reads these
        // values.
        PlayerPrefs.SetFloat("best_score_jump", 40);
        PlayerPrefs.SetFloat("best_score_speed", 120);
        Play.Do("click MenuScenceUI LoadGame Menu");
        Assert.Equal("40/80", Play.Text("jumpCount"));
        // A best of 40 out of 80 fills the slide to 0.5.
        Assert.Equal(0.5f, Host.Find("JumpSlide").GetComponent<Image>().fillAmount);
        Assert.Equal("120", Play.Text("speedCount"));
        // With nothing saved, the Classic count reads 0/30, while Speed shows its best with no
        // total.
        Assert.Equal("0/30", Play.Text("classicCount"));
    }

    [Fact]
    public void LoadGameHomeAndRestartChangeSceneAtNormalSpeedWithColoursReset()
    {
        Play.Load("Menu");
        // Time scale is zeroed before each scene change to show that the change sets it back to 1.
        Time.timeScale = 0;
        Play.Do("click MenuScenceUI LoadGame Classic");
        Assert.Equal("Classic", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);

        // A coin tints the Ground material within 0.2 s, which gives the restart below a colour to
        // reset.
        Play.Do("touch Coin", "wait 0.2");
        Assert.NotEqual(Color.white, Kit.Mat("Ground").color);
        Time.timeScale = 0;
        Play.Do("click ScoreManager ReStart");
        Assert.Equal("0/6", Play.Text("coinTextUI"));
        Assert.Equal(Color.white, Kit.Mat("Ground").color);
        // The restart also sets the skybox's _Color1 back to that of Sky1.
        Assert.Equal(Kit.Mat("Sky1").GetColor("_Color1"), Kit.Mat("Skybox").GetColor("_Color1"));

        Time.timeScale = 0;
        Play.Do("click ScoreManager HomeBut Menu");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ScarfBrowsingShowsTheUnlockButtonOnlyForLockedColours()
    {
        Play.Load("Menu");
        Play.Do("click ColorManagerAll toogleScrafLeft");
        // Left from 0 wraps to the last colour, 5, which starts locked; the saved choice stays 0.
        Assert.True(Play.Shown("unlockButton"));
        Assert.Equal(0, PlayerPrefs.GetInt(ColorManagerAll.CUR_SCRAF_INDEX));
        Play.Do("click ColorManagerAll UnlockScrafCol");
        Assert.Equal(5, PlayerPrefs.GetInt(ColorManagerAll.CUR_SCRAF_INDEX));
        // Moving away and back lands on colour 5 again, which is now unlocked, so the button stays
        // hidden.
        Play.Do("click ColorManagerAll toogleScrafRight", "click ColorManagerAll toogleScrafLeft");
        Assert.False(Play.Shown("unlockButton"));
        Assert.Equal(5, PlayerPrefs.GetInt(ColorManagerAll.CUR_SCRAF_INDEX));
    }

    [Fact]
    public void ShareAnswersThatSharingIsUnavailableAndRateOpensTheStore()
    {
        Play.Load("Menu");
        string said = Play.Do("click RateButton Share", "click RateButton OnRateButtonClick");
        Assert.Contains("Share link error: Sharing is unavailable", said);
        Assert.Contains("OpenURL: market://details?id=com.example.minigames", said);
    }
}
