/*
 * Shows the end-of-run panel and keeps the zigzag best score in PlayerPrefs, using the death count
 * to break ties between runs with equal scores.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagerZigzag : ScoreManagerAll
{
	public const string BEST_SCORE_ZIGZAG = "best_score_zigzag";
	public const string BEST_DEATHS_ZIGZAG = "best_death_zigzag";
	public Image ScorePanel;
	public Text curScoreText;
	public Text curDeathsText;
	public Text bestScoreText;
	public Text bestDeathsText;

	public override void ShowBestScore()
	{
		// A timeScale of 0 freezes the run behind the panel.
		Time.timeScale = 0;
		ScorePanel.gameObject.SetActive(true);
		curScoreText.text = GameManagerAll.instance.curCoin.ToString();
		curDeathsText.text = curDeaths.ToString() + " Deaths";
		// Saving before the best values are read back means a record set in this run shows at
		// once.
		SaveBestScoreProgress();
		bestScoreText.text = PlayerPrefs.GetFloat(ScoreManagerZigzag.BEST_SCORE_ZIGZAG).ToString();
		bestDeathsText.text = PlayerPrefs.GetFloat(ScoreManagerZigzag.BEST_DEATHS_ZIGZAG).ToString() + " Deaths";
	}




	public override void SaveBestScoreProgress()
	{
		if (GameManagerAll.instance.curCoin > PlayerPrefs.GetFloat(ScoreManagerZigzag.BEST_SCORE_ZIGZAG))
		{
			PlayerPrefs.SetFloat(ScoreManagerZigzag.BEST_SCORE_ZIGZAG, GameManagerAll.instance.curCoin);
			PlayerPrefs.SetFloat(ScoreManagerZigzag.BEST_DEATHS_ZIGZAG, curDeaths);
		}
		else if (GameManagerAll.instance.curCoin == PlayerPrefs.GetFloat(ScoreManagerZigzag.BEST_SCORE_ZIGZAG))
		{
			// On an equal score, the run with fewer deaths wins, so 50 coins with 3 deaths is
			// replaced by 50 coins with 1.
			if (curDeaths < PlayerPrefs.GetFloat(ScoreManagerZigzag.BEST_DEATHS_ZIGZAG))
			{
				PlayerPrefs.SetFloat(ScoreManagerZigzag.BEST_DEATHS_ZIGZAG, curDeaths);
			}
		}
	}

}
