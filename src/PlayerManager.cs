/*
 * Runs the player's death and respawn cycle, the lives counter and a one-time reward of extra
 * lives. PlayerDie counts the death, saves progress, destroys the player and starts Respawn. After
 * a second, Respawn either respawns the player at the current block, offers the reward with a
 * countdown, or ends the run through ScoreManager. Reward, reached from the ad button, revives the
 * player, adds time and marks the reward as used, so the next time lives run out the run ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PlayerManager : MonoBehaviour
{
	public GameObject PlayerPrefab;

	public static PlayerManager instance;
    public ParticleSystem destroyParticle;

    public Text liveTextCount;
    public Image liveIconUI;

    [HideInInspector]
    public bool isDie;
    private GameObject player;
    public Button fiveMoreLives;

    public float rewardtime = 5;
    public Text rewardsCountDown;
    public Text deathText;
    bool isReward = false;
    bool isRewradedAlready = false;

	void Start()
	{
		instance = this;
		UpdateLivesUI();
	}

    public void PlayerDie()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        // The isDie guard keeps repeated calls before respawn from counting one death twice.
        if (isDie == false)
        {
            isDie = true;
            ScoreManager.instance.curDeaths += 1;
            deathText.text = ScoreManager.instance.curDeaths.ToString();
            ScoreManager.instance.SaveBestScoreProgress();

            GameManger.instance.PlayDestroySound();
			//Destroy the player
			DestroyParticleEffect(player.transform.position);
            Destroy(player);
            //Start the respwan coroutine
            StartCoroutine("Respawn");
        }
    }

    public void FiveMoreLives()
    {
        // The reward is granted in the same call, right after the video is asked to show, and a
        // new video is requested for next time.
        AdsManagerAll.instance.ShowRewardBasedVideo();
        AdsManagerAll.instance.RequestRewardBasedVideo();
        Reward();
    }

    public void Reward()
    {
        //Respown the player
        GameObject Player = GameObject.FindGameObjectWithTag("Player");
        // Respawns only if no player exists, at the current block's respawn point.
        if (Player == null)
        {
            GameObject Pla = Instantiate(PlayerPrefab, GameManger.instance.currentBlock.respawnNItem.transform.position, Quaternion.identity);
            Pla.transform.parent = gameObject.transform;
            isDie = false;
        }
        GameManger.instance.curTimeWraith += 15;
        GameManger.instance.UpdateTimeWraithUI();

        //Set live to 50
        ScoreManager.instance.curLives = 50;
        UpdateLivesUI();
        fiveMoreLives.gameObject.SetActive(false);
        //Turn true the isReward, this would stop the coroutine for rewardcountdown
        isReward = true;
        isRewradedAlready = true;
        // Resetting to 5 readies a later countdown and keeps RewardCountDown's expiry branch from
        // firing once its loop sees isReward.
        rewardtime = 5;
    }

    private IEnumerator RewardCountDown()
    {
        // Ends when time runs out or Reward sets isReward. The shown value is rounded, so 4.6
        // seconds left reads 5.
        while (rewardtime > 0 && isReward == false)
        {
            rewardtime -= Time.deltaTime;
            rewardsCountDown.text = Mathf.RoundToInt(rewardtime).ToString();
            yield return null;
        }
        //Over the time, we are close the reward UI
        if(rewardtime <= 0)
        {
            ScoreManager.instance.ShowBestScore();
            fiveMoreLives.gameObject.SetActive(false);
        }
        
    }

	//This would make the player respawn and destroy the player
	IEnumerator Respawn()
    {
        print("respawn");
        // Lives drop before the branch, so with 1 life left this death takes an out-of-lives path.
        ScoreManager.instance.curLives--;
        UpdateLivesUI();

        if(ScoreManager.instance.curLives <= 0 && isRewradedAlready == true)
        {
            yield return new WaitForSeconds(1);
            //show the personal best UI
            ScoreManager.instance.ShowBestScore();
            fiveMoreLives.gameObject.SetActive(false);
        }
        else if(ScoreManager.instance.curLives <= 0 && isRewradedAlready == false)
        {
            yield return new WaitForSeconds(1);
            //Enable 5More lives
            fiveMoreLives.gameObject.SetActive(true);
            isReward = false;
            StartCoroutine("RewardCountDown");
        }
        else if (ScoreManager.instance.curLives > 0)
        {
            //Wait for 1 sec
            yield return new WaitForSeconds(1);

			//Admob
			if (ScoreManager.instance.curDeaths % 9 == 0)
			{
				// Every ninth death shows an interstitial and loads the next. Death 9 also matches
				// the every-third skybox rule below.
				AdsManagerAll.instance.ShowInterstitial();
				AdsManagerAll.instance.RequestInterstitial();
			}
			
			//Respown the player
			GameObject Pla = GameObject.FindGameObjectWithTag("Player");
            if (Pla == null)
            {
                GameObject player = Instantiate(PlayerPrefab, GameManger.instance.currentBlock.respawnNItem.transform.position, Quaternion.identity);
                player.transform.parent = this.gameObject.transform;
                isDie = false;
            }

            //Change the skybox for each 3 death
            if (ScoreManager.instance.curDeaths % 3 == 0)
            {
                ColorManagerAll.instance.ChangeSkybox();
            }
        }
    }
	
    private void UpdateLivesUI()
    {
        liveTextCount.text = ScoreManager.instance.curLives.ToString();
    }

	public void CreatFloatHeart(Vector3 HeartWorldPos)
	{
		Vector3 HeartUIPos = Camera.main.WorldToScreenPoint(HeartWorldPos);

		Image newHeartUI = Instantiate(liveIconUI, transform.position, Quaternion.identity);
		newHeartUI.gameObject.transform.SetParent(GameManger.instance.canvasParent.transform, false);
		// As first sibling the heart is drawn behind the other canvas children.
		newHeartUI.gameObject.transform.SetAsFirstSibling();
		newHeartUI.transform.position = HeartUIPos;

		StartCoroutine(FloatingHeartEffect(newHeartUI));

		// The life is added at once; the flying icon is only a visual effect.
		AddLive();
	}

	IEnumerator FloatingHeartEffect(Image newHeartUI)
	{
		while (Vector3.Distance(liveIconUI.transform.position, newHeartUI.gameObject.transform.position) > 5f)
		{
			// Each frame moves a 5·deltaTime share of the remaining gap, about 8% per frame at 60
			// fps, easing in until within 5 units.
			newHeartUI.gameObject.transform.position = Vector3.Lerp(newHeartUI.gameObject.transform.position, liveIconUI.transform.position, 5f * Time.deltaTime);
			yield return null;
		}
		Destroy(newHeartUI.gameObject);
	}
	
	//Destroy Effect
	public void DestroyParticleEffect(Vector3 pos)
    {
        ParticleSystem particle = Instantiate(destroyParticle, pos, Quaternion.identity);
        particle.transform.parent = gameObject.transform;
        // The effect is destroyed after the system's main duration, so it is cleaned up once it
        // has played.
        Destroy(particle.gameObject, particle.main.duration);
    }
	
	private void AddLive()
	{
		ScoreManager.instance.curLives += 1;
		UpdateLivesUI();

		//Play sounds
		GameManger.instance.PlayePickupHeartSound();
	}
}
