/*
 * Ends a Jump run: it freezes time, fills the score panel with this run's coins and deaths, saves
 * any new best, then shows the stored best.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagerJump : ScoreManagerAll 
{

	public const string BEST_SCORE_JUMP = "best_score_jump";
	public const string BEST_DEATHS_JUMP = "best_death_jump";
	public Image ScorePanel;

	public Text curScoreText;
	public Text curDeathsText;
	public Text bestScoreText;
	public Text bestDeathsText;

	//BestScore
	public override void ShowBestScore()
	{
		Time.timeScale = 0f;
		ScorePanel.gameObject.SetActive (true);
		curScoreText.text = (GameManagerAll.instance.curCoin).ToString ();
		curDeathsText.text = curDeaths.ToString () + " Deaths";

		// Saving before reading back makes the best labels include this run.
		SaveBestScoreProgress ();
		//See Best Score
		bestScoreText.text = PlayerPrefs.GetFloat (ScoreManagerJump.BEST_SCORE_JUMP).ToString ();
		bestDeathsText.text = PlayerPrefs.GetFloat (ScoreManagerJump.BEST_DEATHS_JUMP).ToString () + " Deaths";

	}

	//Save Progress
	public override void SaveBestScoreProgress()
	{
		//Save best score
		if (GameManagerAll.instance.curCoin > PlayerPrefs.GetFloat (ScoreManagerJump.BEST_SCORE_JUMP))
		{
			// A higher coin count becomes the new best, and this run's deaths are stored with it.
			PlayerPrefs.SetFloat (ScoreManagerJump.BEST_SCORE_JUMP, GameManagerAll.instance.curCoin);
			//Save deaths
			PlayerPrefs.SetFloat (ScoreManagerJump.BEST_DEATHS_JUMP, curDeaths);
		}
		//Save best score deaths 
		if (GameManagerAll.instance.curCoin == PlayerPrefs.GetFloat (ScoreManagerJump.BEST_SCORE_JUMP) && curDeaths < PlayerPrefs.GetFloat(BEST_DEATHS_JUMP))
		{
			// On a tie the lower death count wins: with a best of 20 coins and 5 deaths, a run of
			// 20 coins with 3 deaths stores 3.
			PlayerPrefs.SetFloat (ScoreManagerJump.BEST_DEATHS_JUMP, curDeaths);
		}
	}



}
