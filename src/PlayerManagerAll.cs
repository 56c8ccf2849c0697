/*
 * Runs the player's death, respawn and lives cycle, shared through a static instance. PlayerDie
 * handles one death and starts Respawn, which spends a life and then respawns the player at the
 * current block, offers one rewarded revival with a countdown, or shows the best score. Each heart
 * picked up adds a life.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class PlayerManagerAll : MonoBehaviour {

	#region Propertys

	//Instance
	public static PlayerManagerAll instance;

	#endregion

	//Destroy Particle
	public ParticleSystem destroyParticle;

	//Player
	public GameObject PlayerPrefab;
	[HideInInspector]
	public GameObject player;

	//Lives
	public float rewardtime = 5f;
	public Button fiveMoreLives;
	public Text rewardsCountDown;
	public Text deathText;

	[HideInInspector]
	public bool isReward;
	[HideInInspector]
	public bool isRewradedAlready;
	[HideInInspector]
	public bool isDie;

	//Lives UI
	public Text liveTextCount;
	public Image liveIconUI;

	//Start
	void Start ()
	{
		// The instance is set in Start, so other scripts can only reach it after this Start has
		// run.
		instance = this;
		UpdateLivesUI ();
	}

	//Watch Video for FiveMoreLives
	public void FiveMoreLives()
	{
		//Play RewardBase
		AdsManagerAll.instance.ShowRewardBasedVideo ();
		// Reward follows straight after the video is shown and a new one is requested, without
		// waiting for any completion event here.
		AdsManagerAll.instance.RequestRewardBasedVideo ();

		//reward
		Reward ();
	}

	public virtual void Reward()
	{
		GameObject Pla = GameObject.FindGameObjectWithTag ("Player");
		if (Pla == null)
		{
			GameObject PlayerNew = Instantiate (PlayerPrefab, GameManagerAll.instance.currentBlock.spawnPoint.transform.position, Quaternion.identity);
			PlayerNew.transform.parent = this.gameObject.transform;
			isDie = false;
		}

		//Bonus TimeWraith
		GameManagerAll.instance.curTimeWraith = GameManagerAll.instance.curTimeWraith + 15f;
		GameManagerAll.instance.UpdateTimeWraithUI ();

		// Lives are set to 50 outright rather than added to the current count.
		ScoreManagerAll.instance.curLives = 50f;
		UpdateLivesUI ();

		fiveMoreLives.gameObject.SetActive (false);

		// isReward ends the RewardCountDown loop, and isRewradedAlready makes the next
		// out-of-lives death go straight to the best-score panel.
		isReward = true;
		isRewradedAlready = true;
		rewardtime = 5f;

	}

	//Player Die
	private BlocksAll[] blocksInScene;
	public virtual void PlayerDie()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		//Spawn Player
		if (isDie == false)
		{
			// isDie blocks repeat calls until a new player is instantiated, so several hazards hit
			// in one frame count as one death.
			isDie = true;
			//Deaths
			ScoreManagerAll.instance.curDeaths++;
			deathText.text = ScoreManagerAll.instance.curDeaths.ToString ();

			GameManagerAll.instance.PlayDestroySound ();
			DestroyParticleEffect (player.transform.position);
			Destroy (player);
			StartCoroutine ("Respawn");

			//Old Blocks
			blocksInScene = FindObjectsOfType<BlocksAll> ();
			foreach (BlocksAll blockscript in blocksInScene)
			{
				// Every block except the one the player respawns on has its animators stopped.
				if (blockscript != GameManagerAll.instance.currentBlock)
				{
					blockscript.StopAllAnimatorInChildern ();
				}
			}

			GameManagerAll.instance.ToggleText(false);
			GameManagerAll.instance.ToggleOffTut();
		}
	}

	public void DestroyParticleEffect(Vector3 pos)
	{
		ParticleSystem particle = Instantiate (destroyParticle, pos, Quaternion.identity);
		particle.transform.parent = this.gameObject.transform;
		Destroy (particle.gameObject,particle.main.duration);
	}

	public virtual IEnumerator Respawn()
	{
		//Deaths
		ScoreManagerAll.instance.curLives--;
		UpdateLivesUI ();

		//Deaths
		if (ScoreManagerAll.instance.curLives <= 0f && isRewradedAlready == true)
		{
			yield return new WaitForSeconds (1f);

			ScoreManagerAll.instance.ShowBestScore();
			fiveMoreLives.gameObject.SetActive (false);
		}
		else if (ScoreManagerAll.instance.curLives <= 0f && isRewradedAlready == false)
		{
			yield return new WaitForSeconds (1f);
			// With no earlier reward, reaching 0 lives (for example 1 going to 0) offers the
			// revival button and countdown instead of the score panel.
			fiveMoreLives.gameObject.SetActive (true);
			isReward = false;
			StartCoroutine ("RewardCountDown");
		}


		else if (ScoreManagerAll.instance.curLives > 0f) {
			yield return new WaitForSeconds (1f);
			//Play inertstitial
			if (ScoreManagerAll.instance.curDeaths % 8f == 0f) 
			{
				// Respawn runs after PlayerDie has incremented curDeaths, so interstitials appear
				// on deaths 8, 16, 24 and so on.
				AdsManagerAll.instance.ShowInterstitial ();
				AdsManagerAll.instance.RequestInterstitial ();
			}
			GameObject Pla = GameObject.FindGameObjectWithTag ("Player");
			if (Pla == null)
			{
				GameObject PlayerNew = Instantiate (PlayerPrefab, GameManagerAll.instance.currentBlock.spawnPoint.transform.position, Quaternion.identity);
				PlayerNew.transform.parent = this.gameObject.transform;
				isDie = false;
			}
			if (ScoreManagerAll.instance.curDeaths % 3f == 0f)
			{
				ColorManagerAll.instance.ChangeSkybox ();
			}

			GameManagerAll.instance.ToggleOnTaptoBegin ();
		}
	}

	//Reward Countdown
	public virtual IEnumerator RewardCountDown()
	{
		// This counts down in scaled time; for example, 4.6 seconds left shows "5". Only a
		// timeout, not a Reward, reaches the best-score panel below.
		while (rewardtime > 0f && isReward == false)
		{
			rewardtime -= Time.deltaTime;
			rewardsCountDown.text = Mathf.RoundToInt (rewardtime).ToString();
			yield return null;
		}
		//Best Score and Panel
		if (rewardtime <= 0f)
		{
			ScoreManagerAll.instance.ShowBestScore();
			fiveMoreLives.gameObject.SetActive (false);

		}
	}

	public void CreatFloatHeart(Vector3 HeartWorldPos)
	{
		// Converts the pickup's world position to screen space, so the heart image starts where
		// the pickup was seen.
		Vector3 HeartUIPos = Camera.main.WorldToScreenPoint (HeartWorldPos);

		//Create UI Sprite
		Image heartUI = Instantiate (liveIconUI, transform.position, Quaternion.identity);
		heartUI.gameObject.transform.SetParent (GameManagerAll.instance.canvasParent.transform,false);
		heartUI.gameObject.transform.SetAsFirstSibling ();

		heartUI.transform.position = HeartUIPos;

		StartCoroutine (FloatingHeartEffect (heartUI));

		// The life is added immediately; the floating heart is only visual.
		AddLive ();
	}

	IEnumerator FloatingHeartEffect(Image newHeartUI)
	{
		// Each frame closes 5*deltaTime of the remaining gap, about 8% at 60 fps, and the loop
		// stops within 5 units of the icon.
		while (Vector3.Distance (liveIconUI.transform.position, newHeartUI.gameObject.transform.position) > 5f)
		{
			newHeartUI.gameObject.transform.position = Vector3.Lerp (newHeartUI.gameObject.transform.position, liveIconUI.transform.position, 5f * Time.deltaTime);
			yield return null;
		}
		Destroy (newHeartUI.gameObject);
	}

	void AddLive()
	{
		//Update UI
		ScoreManagerAll.instance.curLives++;
		UpdateLivesUI ();

		//Play Sound
		GameManagerAll.instance.PlayePickupHeartSound();
	}

	//UpdateLivesUI
	public void UpdateLivesUI()
	{
		liveTextCount.text = "" + ScoreManagerAll.instance.curLives;
	}

}
