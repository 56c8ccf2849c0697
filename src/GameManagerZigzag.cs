/*
 * Runs the zigzag mode on top of GameManagerAll. Each new block is drawn at random from a pool
 * that MergeBlockList rebuilds when the coin count hits set thresholds. Each coin raises curSpeed,
 * which is written straight to Time.timeScale, so the whole game speeds up. CreateNewBlock also
 * destroys the previously current block and may place an item on the new one, while AddCoin
 * updates the UI, the best-score record and the shop. Start must run first so that a pool exists
 * before any block is created.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManagerZigzag : GameManagerAll
{
	public Image speedSlide;
	public GameObject[] Cam;

	/// <summary>
	/// Upper bound for curSpeed and so for Time.timeScale; UpdateSpeedUI maps the range 1 to
	/// maxSpeed onto a fill of 0 to 1.
	/// </summary>
	public float maxSpeed = 2;
	public System.Collections.Generic.List<BlocksAll> blockList2;
	public System.Collections.Generic.List<BlocksAll> blockList3;
	public System.Collections.Generic.List<BlocksAll> blockList4;
	public System.Collections.Generic.List<BlocksAll> blockList5;
	public System.Collections.Generic.List<BlocksAll> blockList6;
	public System.Collections.Generic.List<BlocksAll> blockList7;
	public System.Collections.Generic.List<BlocksAll> blockList8;
	/// <summary>
	/// Pool the next block is drawn from; each MergeBlockList call replaces it rather than adding
	/// to it.
	/// </summary>
	System.Collections.Generic.List<BlocksAll> blockListFinal;

	int maxChance = 0;

	/// <summary>
	/// Best score as stored when the run started; it is not refreshed when SaveBestScoreProgress
	/// raises the stored value during the run.
	/// </summary>
	private float curHighScore;

	private BlocksAll newBlock;

	public override void Start()
	{
		curSpeed = 1;
		GameManagerAll.instance = this;
		totalCoin = 10000;
		UpdateCoinUI();
		UpdateTimeWraithUI();
		quanlitySlider.value = QualitySettings.GetQualityLevel();
		UpdateSpeedUI();
		// The level 1 pool has to exist before the first CreateNewBlock call, which indexes it.
		MergeBlockList(1);
		curHighScore = PlayerPrefs.GetFloat(ScoreManagerZigzag.BEST_SCORE_ZIGZAG);
	}



	public override void CheckHighScorePass()
	{
		// AddCoin raises curCoin by one before calling this, so the equality matches on the coin
		// that ties the old best.
		if (curCoin == curHighScore)
		{
			ShowNewHighScoreFloat();
		}
	}

	public override void CreateNewBlock(Vector3 Pos, BlocksAll blocks)
	{
		// Thresholds are exact matches, so the pool changes only if a block is created while
		// curCoin equals the value; if the count moves from 99 to 101 between blocks, the older
		// pool stays until the next match.
		if (curCoin == 100)
		{
			MergeBlockList(2);
		}
		else if (curCoin == 200)
		{
			MergeBlockList(3);
		}
		else if (curCoin == 300)
		{
			MergeBlockList(4);
		}
		else if (curCoin == 450)
		{
			MergeBlockList(5);
		}
		else if (curCoin == 700)
		{
			MergeBlockList(6);
		}
		else if (curCoin == 900)
		{
			MergeBlockList(7);
		}
		else if (curCoin == 1250)
		{
			MergeBlockList(8);
		}
		else if (curCoin == 1600)
		{
			MergeBlockList(9);
		}
		else if (curCoin == 2000)
		{
			MergeBlockList(10);
		}
		else if (curCoin == 2400)
		{
			MergeBlockList(11);
		}
		else if (curCoin == 2850)
		{
			MergeBlockList(12);
		}
		else if (curCoin == 3300)
		{
			MergeBlockList(13);
		}
		else if (curCoin == 3750)
		{
			MergeBlockList(14);
		}



		// Integer Random.Range excludes its upper bound, so a pool of 7 gives an index from 0 to
		// 6; the pool must not be empty.
		indexBlocklist = UnityEngine.Random.Range(0, blockListFinal.Count);
		newBlock = Instantiate(blockListFinal[indexBlocklist], Pos, Quaternion.identity);

		// blocks is the block whose call triggered this spawn. If A calls, currentBlock becomes A;
		// when B calls next, A is destroyed and currentBlock becomes B.
		if (currentBlock != null && currentBlock != blocks)
		{
			oldBlocks = currentBlock;
			oldBlocks.SelfDestroy();
		}

		// One chance in maxChance of an item: 1 in 3 at level 1, 1 in 16 at level 14.
		if (UnityEngine.Random.Range(0, maxChance) == 0)
		{
			CreateItem(newBlock);
		}


		currentBlock = blocks;

		ColorManagerAll.instance.ChangeColorGround();
	}

	/// <summary>
	/// Builds the pool for a level from the inspector lists and sets maxChance to level + 2. A list
	/// added twice, as blockList5 and blockList6 are from level 11 on, doubles the odds of drawing
	/// each of its prefabs. A level outside 1 to 14 leaves the pool empty and maxChance unchanged.
	/// </summary>
	void  MergeBlockList(int level)
	{
		blockListFinal = new System.Collections.Generic.List<BlocksAll>();
		switch (level)
		{
			case 1:
				blockListFinal.AddRange(blockList);
				blockListFinal.AddRange(blockList1);
				blockListFinal.AddRange(blockList2);
				blockListFinal.AddRange(blockList3);
				maxChance = 3;
				break;
			case 2:
				blockListFinal.AddRange(blockList1);
				blockListFinal.AddRange(blockList2);
				blockListFinal.AddRange(blockList3);
				blockListFinal.AddRange(blockList4);
				maxChance = 4;
				break;
			case 3:
				blockListFinal.AddRange(blockList);
				blockListFinal.AddRange(blockList2);
				blockListFinal.AddRange(blockList3);
				blockListFinal.AddRange(blockList5);
				maxChance = 5;
				break;
			case 4:
				blockListFinal.AddRange(blockList2);
				blockListFinal.AddRange(blockList3);
				blockListFinal.AddRange(blockList4);
				blockListFinal.AddRange(blockList5);
				maxChance = 6;
				break;
			case 5:
				blockListFinal.AddRange(blockList1);
				blockListFinal.AddRange(blockList3);
				blockListFinal.AddRange(blockList4);
				blockListFinal.AddRange(blockList6);
				maxChance = 7;
				break;
			case 6:
				blockListFinal.AddRange(blockList3);
				blockListFinal.AddRange(blockList4);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				maxChance = 8;
				break;
			case 7:
				blockListFinal.AddRange(blockList2);
				blockListFinal.AddRange(blockList4);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList7);
				maxChance = 9;
				break;
			case 8:
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList7);
				blockListFinal.AddRange(blockList8);
				maxChance = 10;
				break;
			case 9:
				blockListFinal.AddRange(blockList4);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList7);
				blockListFinal.AddRange(blockList8);
				maxChance = 11;
				break;
			case 10:
				blockListFinal.AddRange(blockList3);
				blockListFinal.AddRange(blockList4);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList7);
				blockListFinal.AddRange(blockList8);
				maxChance = 12;
				break;
			case 11:
				blockListFinal.AddRange(blockList3);
				blockListFinal.AddRange(blockList4);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList7);
				blockListFinal.AddRange(blockList8);
				maxChance = 13;
				break;
			case 12:
				blockListFinal.AddRange(blockList2);
				blockListFinal.AddRange(blockList3);
				blockListFinal.AddRange(blockList4);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList7);
				blockListFinal.AddRange(blockList8);
				maxChance = 14;
				break;
			case 13:
				blockListFinal.AddRange(blockList1);
				blockListFinal.AddRange(blockList2);
				blockListFinal.AddRange(blockList3);
				blockListFinal.AddRange(blockList4);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList7);
				blockListFinal.AddRange(blockList8);
				maxChance = 15;
				break;
			case 14:
				blockListFinal.AddRange(blockList);
				blockListFinal.AddRange(blockList1);
				blockListFinal.AddRange(blockList2);
				blockListFinal.AddRange(blockList3);
				blockListFinal.AddRange(blockList4);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList5);
				blockListFinal.AddRange(blockList6);
				blockListFinal.AddRange(blockList7);
				blockListFinal.AddRange(blockList8);
				maxChance = 16;
				break;
		}
	}

	private void  UpdateSpeedUI()
	{
		// With maxSpeed 2, a curSpeed of 1.5 gives (1.5 - 1) / (2 - 1) = 0.5, a half-filled bar.
		speedSlide.fillAmount = (curSpeed - 1) / (maxSpeed - 1);
	}

	public override void AddCoin()
	{
		curCoin++;
		UpdateCoinUI();
		PlayCoinSound();
		// Starting from 1, it takes about 100 coins at 0.01 each to reach maxSpeed 2. One step can
		// overshoot slightly, as 1.995 becomes 2.005, and the next coin clamps it back to the cap.
		if (curSpeed >= maxSpeed)
		{
			curSpeed = maxSpeed;
		}
		else
		{
			curSpeed += 0.01f;
		}
		// timeScale also scales physics and Time.deltaTime, so the whole world runs faster, not
		// just the character.
		Time.timeScale = curSpeed;
		UpdateSpeedUI();
		CheckHighScorePass();
		ScoreManagerAll.instance.SaveBestScoreProgress();
		AddCoinToScrafShop();
	}

	public override void ReduceSpeed()
	{
		// Each call takes away 0.05, the speed gained from five coins, and never drops below the
		// starting speed of 1.
		curSpeed -= 0.05f;
		if (curSpeed <= 1)
		{
			curSpeed = 1;
		}
		Time.timeScale = curSpeed;
		UpdateSpeedUI();
	}

	public override void UnPause()
	{
		base.UnPause();
		// Set after base.UnPause so that play resumes at curSpeed, whatever the base call left
		// timeScale at.
		Time.timeScale = curSpeed;
	}

	public override void PlayePickupHeartSound()
	{
		gameMusic.clip = heartpickupSound;
		gameMusic.Play();
	}

	public override void UpdateCoinUI()
	{
		coinTextUI.text = curCoin.ToString();
	}

}
