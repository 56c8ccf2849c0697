/*
 * Runs the Twist mode. Each block the player passes calls CreateNewBlock, which spawns the next
 * block from a pool that is rebuilt at coin milestones, retires the old block and sometimes adds
 * an item. AddCoin raises curSpeed, and curSpeed is applied as Time.timeScale, so the whole game
 * speeds up as coins are collected. PlayGroundSound steps through NewGroundSound back and forth as
 * the player lands.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public class GameManagerTwist : GameManagerAll
{
	public List<BlocksAll> blockList2;
	public List<BlocksAll> blockList3;
	private List<BlocksAll> blockListFinal;

	public float maxSpeed = 1.8f;
	private int maxChance;
	private float curHighScore;

	public AudioClip[] NewGroundSound;

	#region implemented abstract members of GameManagerAll

	public override void Start ()
	{		
		curSpeed = 1f;
		GameManagerAll.instance = this;
		totalCoin = 400f;
		UpdateCoinUI ();
		UpdateTimeWraithUI ();
		quanlitySlider.value = QualitySettings.GetQualityLevel ();
		MergeBlockList (1);
		// The best score is read once, so CheckHighScorePass compares against the best from before
		// this run.
		curHighScore = PlayerPrefs.GetFloat (ScoreManagerTwist.BEST_SCORE_TWIST);		
		Time.timeScale = curSpeed;
	}

	public override void ToggleOnTaptoBegin ()
	{
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		tapToBeginTab.gameObject.SetActive (true);
		player.gameObject.GetComponent<ThirdPersonUserControlAll> ().isbegin = false;
		currentBlock.ResetRotate ();
		// A new attempt restarts the landing sounds at the first clip.
		resetNote ();
	}

	public override void CheckHighScorePass ()
	{
		// Fires only on the coin that ties the old best; later coins exceed it and no longer
		// match. With a stored best of 0 it never fires, because it runs only after a coin is
		// added.
		if (curCoin == curHighScore) {
			ShowNewHighScoreFloat ();
		}
	}

	public override void UnPause ()
	{
		base.UnPause ();
		// curSpeed, not 1, is restored, so the speed gained from coins survives a pause.
		Time.timeScale = curSpeed;
	}
		
	private int curNote;
	private bool isReverseNote;

	private void resetNote(){
		curNote = 0;
		isReverseNote = false;
	}
	/// <summary>
	/// With 4 clips the sequence is 0,1,2,3,2,1,0,1,…: after the last clip the index jumps to
	/// Length-2 and counts down, then turns forward again at 0. At least one clip is required.
	/// </summary>
	public override void PlayGroundSound ()
	{
		gameMusic.clip = NewGroundSound [curNote];
		gameMusic.Play ();
		if (!isReverseNote)
			curNote++;
		else
			curNote--;
		if (curNote >= NewGroundSound.Length && !isReverseNote) {   
			curNote = NewGroundSound.Length - 2;   
			isReverseNote = true;
		}
		if (curNote <= 0 && isReverseNote) {
			curNote = 0;
			isReverseNote = false;
		}
	}

	private BlocksAll newBlock;

	public override void CreateNewBlock (Vector3 Pos, BlocksAll blocks)
	{
		// Milestones match exact counts, so the pool changes on the block created right after the
		// 50th, 100th, 150th or 200th coin.
		if (curCoin == 50) {
			MergeBlockList (2);
		} else if (curCoin == 100) {
			MergeBlockList (3);
		} else if (curCoin == 150) {
			MergeBlockList (4);
		} else if (curCoin == 200) {
			MergeBlockList (5);
		}		
		// The upper bound is exclusive, so every pool entry can be chosen. An empty pool makes the
		// indexing throw.
		indexBlocklist = Random.Range (0, blockListFinal.Count);
		newBlock = Instantiate (blockListFinal [indexBlocklist], Pos, Quaternion.identity);
		// The block that triggered the spawn becomes current; the previous current block shrinks
		// away unless it is that same block.
		if (currentBlock != null && currentBlock != blocks) {
			oldBlocks = currentBlock;
			oldBlocks.SelfDestroy ();
		}
		// An item spawns with a chance of 1 in maxChance: 1/2 at level 1, down to 1/6 at level 5.
		if (Random.Range (0, maxChance) == 0) {
			CreateItem (newBlock);
		}		
		currentBlock = blocks;
		ColorManagerAll.instance.ChangeColorGround ();
	}

	/// <summary>
	/// Rebuilds the pool from scratch and sets the item odds. A level outside 1–5 leaves the pool
	/// empty.
	/// </summary>
	private void MergeBlockList (int level)
	{
		blockListFinal = new List <BlocksAll> ();
		switch (level) {
		case 1:			
			blockListFinal.AddRange (blockList);
			blockListFinal.AddRange (blockList1);
			maxChance = 2;
			break;
		case 2:			
			blockListFinal.AddRange (blockList1);
			blockListFinal.AddRange (blockList2);
			maxChance = 3;
			break;
		case 3:			
			blockListFinal.AddRange (blockList2);
			blockListFinal.AddRange (blockList3);
			maxChance = 4;
			break;
		case 4:			
			blockListFinal.AddRange (blockList1);
			blockListFinal.AddRange (blockList2);
			blockListFinal.AddRange (blockList3);
			maxChance = 5;
			break;
		case 5:
			blockListFinal.AddRange (blockList);
			blockListFinal.AddRange (blockList1);
			blockListFinal.AddRange (blockList2);
			blockListFinal.AddRange (blockList3);
			maxChance = 6;
			break;
		}			
	}

	public override void AddCoin ()
	{
		curCoin++;
		UpdateCoinUI ();		
		PlayCoinSound ();
		// The cap is checked before adding 0.04, so from 1.0 about 20 coins reach 1.8. A value
		// just under the cap can step past it by up to 0.04 until the next coin clamps it.
		if (curSpeed >= maxSpeed) {
			curSpeed = maxSpeed;
		} else {
			curSpeed += 0.04f;
		}
		Time.timeScale = curSpeed;
		CheckHighScorePass ();
		ScoreManagerAll.instance.SaveBestScoreProgress ();
		AddCoinToScrafShop ();
	}

	public override void ReduceSpeed ()
	{
		// Each call removes 0.1 with a floor of 1.0, so 1.05 becomes 1.0.
		curSpeed -= 0.1f;
		if (curSpeed <= 1.0f) {
			curSpeed = 1.0f;
		}
		Time.timeScale = curSpeed;
	}

	public override void UpdateCoinUI ()
	{
		coinTextUI.text = curCoin.ToString ();
	}

	#endregion

}
