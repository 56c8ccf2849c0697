/*
 * Shows and saves the Runner mode's end-of-run result. ShowBestScore fills the score panel from
 * GameManagerRunner's coin count and this object's death count, saves, then reads the stored best
 * back from PlayerPrefs. The static instance is set in Awake, so callers can reach it only after
 * this object has woken.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagerRunner : MonoBehaviour
{
    public static ScoreManagerRunner instance;

    public float curLives = 5;
    public float curDeaths = 0;
    public const string BEST_SCORE_RUNNER = "best_score_runner";
    public const string BEST_DEATHS_RUNNER = "best_death_runner";

    public Image ScorePanel;
    public Text curScoreText;
    public Text curDeathsText;
    public Text bestScoreText;
    public Text bestDeathsText;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Freezes play with timeScale 0 behind the score panel.
    /// </summary>
    public void ShowBestScore()
    {
        Time.timeScale = 0f;
        ScorePanel.gameObject.SetActive(true);

        curScoreText.text = GameManagerRunner.instance.curCoin.ToString();
        curDeathsText.text = curDeaths.ToString() + " Deaths";

        // Saving first makes the shown best include this run.
        SaveBestScoreProgress();
        bestScoreText.text = PlayerPrefs.GetFloat(BEST_SCORE_RUNNER).ToString();
        bestDeathsText.text = PlayerPrefs.GetFloat(BEST_DEATHS_RUNNER).ToString() + " Deaths";
    }

    /// <summary>
    /// More coins wins; on equal coins, fewer deaths wins. Missing keys read as 0.
    /// </summary>
    public void SaveBestScoreProgress()
    {
        // Both old values are read before any write, so the checks below compare against the
        // record as it was.
        float oldScore = PlayerPrefs.GetFloat(BEST_SCORE_RUNNER);
        float oldDeaths = PlayerPrefs.GetFloat(BEST_DEATHS_RUNNER);

        if (GameManagerRunner.instance.curCoin > oldScore)
        {
            PlayerPrefs.SetFloat(BEST_SCORE_RUNNER, GameManagerRunner.instance.curCoin);
            PlayerPrefs.SetFloat(BEST_DEATHS_RUNNER, curDeaths);
        }
        // Stored best 12 coins, 3 deaths: 12 coins with 2 deaths rewrites only deaths to 2; 12
        // coins with 4 deaths changes nothing.
        if (GameManagerRunner.instance.curCoin == oldScore)
        {
            if (curDeaths < oldDeaths)
                PlayerPrefs.SetFloat(BEST_DEATHS_RUNNER, curDeaths);
        }
    }
}
