/*
 * Holds lives and deaths and keeps the best run in PlayerPrefs. ShowBestScore freezes time and
 * fills the end panel, while ReStart and HomeBut unfreeze it before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;
    public float curLives = 5;

    public float curDeaths = 0;
    public const string BEST_SCORE = "best_score";
    public const string BEST_DEATHS = "best_death";

    public Image ScorePanel;
    public Text curScoreText;
    public Text curDeathsText;
    public Text bestScoreText;
    public Text bestDeathsText;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    public void ShowBestScore()
    {
        Time.timeScale = 0f;
        ScorePanel.gameObject.SetActive(true);

        curScoreText.text = GameManger.instance.curCoin.ToString();
        curDeathsText.text = curDeaths.ToString() + " Deaths";

        SaveBestScoreProgress();
        bestScoreText.text = PlayerPrefs.GetFloat(BEST_SCORE).ToString();
        bestDeathsText.text = PlayerPrefs.GetFloat(BEST_DEATHS).ToString() + " Deaths";
    }


    public void SaveBestScoreProgress()
    {
        // Missing keys read as 0, so the first run with any coins sets a record.
        float oldScore = PlayerPrefs.GetFloat(BEST_SCORE);
        float oldDeaths = PlayerPrefs.GetFloat(BEST_DEATHS);

        if(GameManger.instance.curCoin > oldScore)
        {
            PlayerPrefs.SetFloat(BEST_SCORE, GameManger.instance.curCoin);
            PlayerPrefs.SetFloat(BEST_DEATHS, curDeaths);
        }
        // Ties on coins keep the fewer deaths: with a best of 20 coins and 7 deaths, a 20-coin run
        // with 4 deaths stores 4.
        if(GameManger.instance.curCoin == oldScore)
        {
            if (curDeaths < oldDeaths)
                PlayerPrefs.SetFloat(BEST_DEATHS, curDeaths);
        }
    }

    public void ReStart()
    {
        // Needed because ShowBestScore set timeScale to 0, and timeScale carries over into the
        // reloaded scene.
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void HomeBut(string name)
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(name);
    }
}
