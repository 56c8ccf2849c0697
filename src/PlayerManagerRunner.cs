/*
 * Handles the player's death, respawn and extra lives; the life and death counts are kept in
 * ScoreManagerRunner. PlayerDie destroys the player and starts Respawn. Respawn spends a life,
 * then either respawns the player at the current block's spawn point, offers a one-time reward, or
 * ends the run with the best score. Taking the reward through FiveMoreLives calls Reward, which
 * restores the player and lives and stops RewardCountDown. Heart pickups add a life through
 * CreatFloatHeart.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerManagerRunner : MonoBehaviour
{
    public static PlayerManagerRunner instance;
    public ParticleSystem destroyParticle;
    public GameObject PlayerPrefab;

    public Text liveTextCount;
    public Image liveIconUI;

    GameObject player;

    public Button fiveMoreLives;
    public float rewardtime = 5f;

    public Text rewardsCountDown;
    /// <summary>
    /// True from a death until a new player is instantiated; PlayerDie ignores calls while it is
    /// set.
    /// </summary>
    [HideInInspector]public  bool isDie;

    /// <summary>
    /// Reward sets it to stop RewardCountDown; it is cleared when the offer appears.
    /// </summary>
    bool isReward;
    /// <summary>
    /// Once set, running out of lives ends the run instead of offering the reward again.
    /// </summary>
    bool isRewradedAlready;
    public Text deathText;
    // Use this for initialization
    void Start()
    {
        instance = this;
        UpdateLivesUI();
    }
    public void FiveMoreLives()
    {
        AdsManagerAll.instance.ShowRewardBasedVideo();
        AdsManagerAll.instance.RequestRewardBasedVideo();
        // The reward is granted straight after the ad calls, within the same call.
        Reward();
    }

    public void Reward()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player== null)
        {
            GameObject PlayerClone = Instantiate(PlayerPrefab, GameManagerRunner.instance.currentBlock.spawnPoint.transform.position, Quaternion.identity);

            PlayerClone.transform.parent = gameObject.transform;
            isDie = false;
        }
        // Adds ten slow-motion charges, and sets lives to 15 rather than adding to the current
        // count.
        GameManagerRunner.instance.curTimeWraith += 10;
        GameManagerRunner.instance.UpdateTimeWraithUI();
        ScoreManagerRunner.instance.curLives = 15f;
        UpdateLivesUI();
        fiveMoreLives.gameObject.SetActive(false);
        isReward = true;
        isRewradedAlready = true;
        rewardtime = 5f;
    }

    public void PlayerDie()
    {
        if(isDie == false)
        {
            isDie = true;
            ScoreManagerRunner.instance.curDeaths++;
            deathText.text = ScoreManagerRunner.instance.curDeaths.ToString();
            ScoreManagerRunner.instance.SaveBestScoreProgress();
            GameManagerRunner.instance.PlayDestroySound();
            player = GameObject.FindGameObjectWithTag("Player");

            DestroyParticleEffect(player.transform.position);


            Destroy(player);

            StartCoroutine("Respawn");
            // Stops the animators in every block except the current one.
            BlocksRunner[] blocks = FindObjectsOfType<BlocksRunner>();
            foreach (BlocksRunner block in blocks)
            {
                if (block != GameManagerRunner.instance.currentBlock)
                {
                    block.StopAllAnimatorInChildern();
                }
            }
            GameManagerRunner.instance.ToggleText(false);
            GameManagerRunner.instance.ToggleOffTut();
        }
    }

    public void DestroyParticleEffect(Vector3 pos)
    {
        ParticleSystem ps = Instantiate(destroyParticle, pos, Quaternion.identity);
        ps.transform.parent = gameObject.transform;
        // Removes the effect once its main duration has passed.
        Destroy(ps.gameObject, ps.main.duration);    
    }
    IEnumerator Respawn()
    {
        ScoreManagerRunner.instance.curLives--;
        UpdateLivesUI();
        // Three outcomes follow from the remaining lives. With no lives left after a reward, the
        // run ends; with no lives left before any reward, the reward is offered with a countdown;
        // otherwise the player respawns.
        if(ScoreManagerRunner.instance.curLives <= 0 && isRewradedAlready == true) 
        {
            yield return new WaitForSeconds(1f);
            ScoreManagerRunner.instance.ShowBestScore();
            fiveMoreLives.gameObject.SetActive(false);
        }
        else if (ScoreManagerRunner.instance.curLives <= 0 && isRewradedAlready == false)
        {
            yield return new WaitForSeconds(1f);
            fiveMoreLives.gameObject.SetActive(true);
            isReward = false;
            StartCoroutine("RewardCountDown");
        }
        else if (ScoreManagerRunner.instance.curLives > 0)
        {
            yield return new WaitForSeconds(1f);
            // Both checks use total deaths. The 9th death shows an interstitial and, being a
            // multiple of 3, also changes the skybox.
            if (ScoreManagerRunner.instance.curDeaths % 9 == 0)
            {
                
                AdsManagerAll.instance.ShowInterstitial();
                AdsManagerAll.instance.RequestInterstitial();
               
               
            }
            GameObject Pla = GameObject.FindGameObjectWithTag("Player");

            // Spawns a player only if none exists.
            if (Pla == null)
            {
                GameObject PlayerClone = Instantiate(PlayerPrefab, GameManagerRunner.instance.currentBlock.spawnPoint.transform.position, Quaternion.identity);
              
                PlayerClone.transform.parent = gameObject.transform;
                isDie = false;
            }

            GameManagerRunner.instance.ToggleOnTaptoBegin();
            if (ScoreManagerRunner.instance.curDeaths % 3 == 0)
            {
                ColorManagerAll.instance.ChangeSkybox();
            }
        }
    }

    IEnumerator RewardCountDown()
    {
        // Counts down in scaled time and stops early when Reward sets isReward. In that case
        // rewardtime stays above zero, so the run does not end.
        while (rewardtime > 0 && isReward == false)
        {
            rewardtime -= Time.deltaTime;
            rewardsCountDown.text = Mathf.RoundToInt(rewardtime).ToString();
            yield return null;
        }
        if (rewardtime <= 0)
        {
            ScoreManagerRunner.instance.ShowBestScore();
            fiveMoreLives.gameObject.SetActive(false);
        }
    }



    public void CreatFloatHeart(Vector3 HeartWorldPos)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(HeartWorldPos);
        Image newHeartUI = Instantiate(liveIconUI, transform.position, Quaternion.identity);
        newHeartUI.gameObject.transform.SetParent(GameManagerRunner.instance.canvasParent.transform, false);
        newHeartUI.gameObject.transform.SetAsFirstSibling();
        newHeartUI.transform.position = screenPos;
        StartCoroutine(FloatingHeartEffect(newHeartUI));
        AddLive();
    }

    IEnumerator FloatingHeartEffect(Image newHeartUI)
    {
        // Uses the same per-frame glide as the coin and hourglass icons and is destroyed within 5
        // units of the HUD icon.
        while (Vector3.Distance(liveIconUI.transform.position,newHeartUI.gameObject.transform.position) > 5f)
        {
            newHeartUI.gameObject.transform.position = Vector3.Lerp(newHeartUI.gameObject.transform.position, liveIconUI.transform.position, 5 * Time.deltaTime);
            yield return null;
        }
        Destroy(newHeartUI.gameObject);
    }

    void AddLive()
    {
        ScoreManagerRunner.instance.curLives += 1;
        UpdateLivesUI();
        GameManagerRunner.instance.PlayePickupHeartSound();
    }
    void UpdateLivesUI()
    {
        liveTextCount.text = ScoreManagerRunner.instance.curLives.ToString();
    }
}
