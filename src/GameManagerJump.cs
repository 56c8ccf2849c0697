/*
 * Jump-mode game manager that registers itself as the shared instance, counts coins from both
 * block lists, loads the stored Jump best, and plays pickup sounds through the single gameMusic
 * source.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManagerJump : GameManagerAll {

	//HighScore
	private float curHighScore;

	public override void Start ()
	{
		GameManagerAll.instance = this;
		totalCoin = blockList.Count + blockList1.Count;
		UpdateCoinUI ();
		UpdateTimeWraithUI ();
		//Get Current Graphic Settings
		quanlitySlider.value = QualitySettings.GetQualityLevel ();

		//Load HighScore
		curHighScore = PlayerPrefs.GetFloat (ScoreManagerJump.BEST_SCORE_JUMP);
	}


	public override void CheckHighScorePass()
	{
		//Check HighScore Pass
		if (curCoin == curHighScore)
		{
			// This runs only on an exact match with the best loaded at Start, so the notice fires
			// when the coin count reaches the old best rather than on every coin above it.
			ShowNewHighScoreFloat ();
		}
	}

	//Items
	public override void CreateItem(BlocksAll block)
	{
		if (block.spawnItem != null) {
			// Integer Random.Range excludes the maximum, so with 3 prefabs i is 0, 1 or 2.
			int i = Random.Range (0, Item.Length);
			GameObject item = Instantiate (Item [i], block.spawnItem.transform.position, Quaternion.identity);
			item.transform.parent = block.spawnItem.transform;
		}
	}

	//CheckPoint Sound
	public override void PlayCheckPointSound ()
	{
	}

	//Pick Heart Sound
	public override void PlayePickupHeartSound ()
	{
		gameMusic.clip = heartpickupSound;
		gameMusic.Play ();
	}

	//Clock Sound
	public override void PlayeHourGlassPickupSound()
	{
		gameMusic.clip = hourGlassPickupSound;
		gameMusic.Play ();
	}


}
