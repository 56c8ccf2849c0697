using UnityEngine;

/// <summary>
/// Lives, deaths and best-score saving shared by the GameManagerAll modes. Each mode's subclass
/// saves under its own keys.
/// </summary>
public abstract class ScoreManagerAll : MonoBehaviour
{
	public static ScoreManagerAll instance;

	public float curLives = 5;
	public float curDeaths = 0;

	// Set in Awake so the player managers can read lives in their Start.
	void Awake()
	{
		instance = this;
	}

	public abstract void ShowBestScore();

	public abstract void SaveBestScoreProgress();
}
