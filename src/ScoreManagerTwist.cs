/*
 * Keeps the best coin score for this mode in PlayerPrefs, together with the deaths at which it was
 * reached. ShowBestScore pauses time, saves, then shows the current and stored values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagerTwist : ScoreManagerAll
{
	public const string BEST_SCORE_TWIST = "best_score_twist";
	public const string BEST_DEATHS_TWIST = "best_death_twist";


	public Image ScorePanel;
	public Text curScoreText;
	public Text curDeathsText;
	public Text bestScoreText;
	public Text bestDeathsText;

	#region implemented abstract members of ScoreManagerAll
	public override void ShowBestScore ()
	{		
		// Stops the game while the score panel is shown.
		Time.timeScale = 0f;
		ScorePanel.gameObject.SetActive (true);
		curScoreText.text = GameManagerAll.instance.curCoin.ToString ();
		curDeathsText.text = curDeaths.ToString () + " Deaths";
		SaveBestScoreProgress ();
		bestScoreText.text = PlayerPrefs.GetFloat (BEST_SCORE_TWIST).ToString ();
		bestDeathsText.text = PlayerPrefs.GetFloat (BEST_DEATHS_TWIST).ToString () + " Deaths";
	}

	public override void SaveBestScoreProgress ()
	{
		// A missing key reads as 0, so the first coin sets a best. A higher score replaces both
		// values.
		if (GameManagerAll.instance.curCoin > PlayerPrefs.GetFloat (BEST_SCORE_TWIST)) {
			PlayerPrefs.SetFloat (BEST_SCORE_TWIST, GameManagerAll.instance.curCoin);
			PlayerPrefs.SetFloat (BEST_DEATHS_TWIST, curDeaths);
		}
		// A tied score keeps the lower death count: a stored best of 30 with 5 deaths becomes 3
		// deaths after a 30-coin run with 3 deaths.
		if (GameManagerAll.instance.curCoin == PlayerPrefs.GetFloat (BEST_SCORE_TWIST) && curDeaths < PlayerPrefs.GetFloat (BEST_DEATHS_TWIST)) {
			PlayerPrefs.SetFloat (BEST_DEATHS_TWIST, curDeaths);
		}
	}
	#endregion
}
