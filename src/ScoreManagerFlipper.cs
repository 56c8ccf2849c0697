/*
 * Shows and saves the best coin score and the number of deaths taken to reach it, stored in
 * PlayerPrefs under the two keys below.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagerFlipper : ScoreManagerAll
{

    public const string BEST_SCORE_FLIPPER = "best_score_flipper";
    public const string BEST_DEATHS_FLIPPER = "best_death_flipper";

    public Image ScorePanel;


    public Text curScoreText;
    public Text curDeathsText;
    public Text bestScoreText;
    public Text bestDeathsText;

    override public void ShowBestScore()
    {
        // Freezes the game behind the score panel. It saves before reading so that the best shown
        // includes this run.
        Time.timeScale = 0;
        ScorePanel.gameObject.SetActive(true);
        curScoreText.text = GameManagerAll.instance.curCoin.ToString();
        curDeathsText.text = curDeaths.ToString() + " Deaths";
        SaveBestScoreProgress();
        bestScoreText.text = PlayerPrefs.GetFloat(BEST_SCORE_FLIPPER).ToString();
        bestDeathsText.text = PlayerPrefs.GetFloat(BEST_DEATHS_FLIPPER).ToString() + " Deaths";
    }

    override public void SaveBestScoreProgress()
    {

        // A missing key reads as 0, so the first coin of a first run sets a best. A higher score
        // stores both the score and the deaths.
        if (GameManagerAll.instance.curCoin > PlayerPrefs.GetFloat(BEST_SCORE_FLIPPER))
        {
            PlayerPrefs.SetFloat(BEST_SCORE_FLIPPER, GameManagerAll.instance.curCoin);
            PlayerPrefs.SetFloat(BEST_DEATHS_FLIPPER, curDeaths);
        }

        // A tie keeps the lower death count, so 12 coins with 3 deaths replaces 12 coins with 5.
        if(GameManagerAll.instance.curCoin == PlayerPrefs.GetFloat(BEST_SCORE_FLIPPER))
        {
            if(curDeaths < PlayerPrefs.GetFloat(BEST_DEATHS_FLIPPER))
            {
                PlayerPrefs.SetFloat(BEST_DEATHS_FLIPPER, curDeaths);
            }
        }
    }
}
