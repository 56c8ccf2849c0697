/*
 * Speed mode's end-of-run panel: it freezes time, shows this run's coins and deaths, saves them if
 * they beat the stored best, then shows the stored best.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagerSpeed : ScoreManagerAll
{
	public const string BEST_SCORE_SPEED = "best_score_speed";
	public const string BEST_DEATHS_SPEED = "best_death_speed";
	public Image ScorePanel;
	public Text curScoreText;
	public Text curDeathsText;
	public Text bestScoreText;
	public Text bestDeathsText;

	public override void ShowBestScore()
	{
		Time.timeScale = 0;
		ScorePanel.gameObject.SetActive(true);
		curScoreText.text = GameManagerAll.instance.curCoin.ToString();
		curDeathsText.text = curDeaths.ToString() + " Deaths";
		// Saved before the best is read back, so a record set in this run shows at once.
		SaveBestScoreProgress();
		bestScoreText.text = PlayerPrefs.GetFloat(BEST_SCORE_SPEED).ToString();
		bestDeathsText.text = PlayerPrefs.GetFloat(BEST_DEATHS_SPEED).ToString() + " Deaths";
	}

	public override void SaveBestScoreProgress()
	{
		// More coins always win and store their deaths too; equal coins only lower the stored
		// deaths, e.g. best 10 coins and 3 deaths, run 10 and 2, gives 10 and 2.
		if (GameManagerAll.instance.curCoin > PlayerPrefs.GetFloat(BEST_SCORE_SPEED))
		{
			PlayerPrefs.SetFloat(BEST_SCORE_SPEED, GameManagerAll.instance.curCoin);
			PlayerPrefs.SetFloat(BEST_DEATHS_SPEED, curDeaths);
		}
		else if (GameManagerAll.instance.curCoin == PlayerPrefs.GetFloat(BEST_SCORE_SPEED))
		{
			if (curDeaths < PlayerPrefs.GetFloat(BEST_DEATHS_SPEED))
			{
				PlayerPrefs.SetFloat(BEST_DEATHS_SPEED, curDeaths);
			}
		}
	}
}
