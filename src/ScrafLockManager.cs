using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the scarf shop's coin total, which every mode adds to, and shows the unlock button while
/// a locked scarf colour is browsed.
/// </summary>
public class ScrafLockManager : MonoBehaviour
{
	public static ScrafLockManager instance;

	public const string TOTAL_COIN = "scraf_total_coin";

	public Text totalCoinText;
	// Its OnClick calls ColorManagerAll.UnlockScrafCol.
	public Button unlockButton;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UpdateTotalCoinUI();
	}

	public void AddOneToTotalCoin()
	{
		PlayerPrefs.SetInt(TOTAL_COIN, PlayerPrefs.GetInt(TOTAL_COIN) + 1);
		UpdateTotalCoinUI();
	}

	public void ShowButton()
	{
		unlockButton.gameObject.SetActive(true);
	}

	public void HideButton()
	{
		unlockButton.gameObject.SetActive(false);
	}

	void UpdateTotalCoinUI()
	{
		// Game scenes may have no total text to show.
		if (totalCoinText != null)
		{
			totalCoinText.text = PlayerPrefs.GetInt(TOTAL_COIN).ToString();
		}
	}
}
