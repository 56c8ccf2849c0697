/*
 * Holds the shared state of a level run as a static singleton that other scripts reach through
 * instance: the coin and time-wraith counters, the block prefab pools, audio playback, and the
 * pause and tap-to-begin UI. A pickup calls a CreatFloat method, which spawns a UI icon at the
 * pickup's screen position, raises the matching counter and flies the icon to its HUD slot.
 * CreateNewBlock spawns the next block, puts an item on it and retires the block before. Many
 * methods are virtual and empty so that a game-mode subclass can supply its own behaviour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public class GameManagerAll : MonoBehaviour
{

    /// <summary>
    /// Set in Start, so it stays null until this component's Start has run. A subclass Start must
    /// set it too, as GameManagerFlipper does.
    /// </summary>
    public static GameManagerAll instance;

    public AudioSource gameAudio;
    public AudioSource gameMusic;

    public AudioClip coinSound;
    public AudioClip heartpickupSound;
    public AudioClip destroySound;
    public AudioClip checkpointSound;
    public AudioClip tapSound;
    public AudioClip timeWraithSound;

    public Canvas canvasParent;
    public ParticleSystem NewBlockEffectPar;

    /// <summary>
    /// Block prefab pools that CreateNewBlock draws from without replacement, emptying blockList
    /// first and then blockList1.
    /// </summary>
    public List<BlocksAll> blockList;
    public List<BlocksAll> blockList1;


    [HideInInspector]
    public BlocksAll nextBlocks;
    [HideInInspector]
    public float curSpeed;
    [HideInInspector]
    public bool isBegin;
    [HideInInspector]
    public BlocksAll currentBlock;
    [HideInInspector]
    public BlocksAll oldBlocks;
    /// <summary>
    /// Index of the last prefab drawn. RandomDifferentBlocksIndex compares against it so that two
    /// draws in a row from a list use different indices.
    /// </summary>
    [HideInInspector]
    public int indexBlocklist;

    public GameObject[] Item;



    public Text completeAllLevel;
    public Image collectAllCoinsTab;
    public Image tapToBeginTab;

    private bool isPause;


    //New Best Score
    public GameObject NewHighScore;
    public ParticleSystem higscorePar;

    //Pause panel
    public Image pausePanel;
    public Slider quanlitySlider;

    //Time Wraith
    public float curTimeWraith = 2;
    public Text timeWraithText;
    public Image timeWraithIcon;
    [HideInInspector]
    public bool isTimeWraith;
    /// <summary>
    /// Remaining time-wraith time, counted down by EndTimeWraith. It is kept in a field so that a
    /// wraith paused partway resumes with whatever time is left.
    /// </summary>
    private float timer;
    public Text timeWraithCountDown;
    public AudioClip hourGlassPickupSound;

    //Coin
    [HideInInspector]
    public float totalCoin;
    [HideInInspector]
    public float curCoin;
    public Text coinTextUI;
    public Image coinIconUI;

    //Pause Layout
    [HideInInspector]
    public Vector3 timePos = new Vector3();
    [HideInInspector]
    public Vector3 coinPos = new Vector3();

    #region All game Manager

    virtual public void Start()
    {
        instance = this;

        // One coin per prefab across both pools, so pools of 10 and 5 prefabs need 15 coins to
        // reach Win.
        totalCoin = blockList.Count + blockList1.Count;
        UpdateCoinUI();
        UpdateTimeWraithUI();
        quanlitySlider.value = QualitySettings.GetQualityLevel();
    }

    virtual public void ReduceSpeed()
    {

    }

    /// <summary>
    /// Places a copy of the NewHighScore prefab on the canvas at the player's screen position, at
    /// sibling index 2 so its draw order among the canvas children is fixed. It also plays a
    /// particle burst that follows the player and is destroyed when its duration ends. It needs an
    /// object tagged Player.
    /// </summary>
    public void ShowNewHighScoreFloat()
    {
        GameObject Player = GameObject.FindGameObjectWithTag("Player");

        Vector3 screenPos = Camera.main.WorldToScreenPoint(Player.transform.position);

        GameObject notice = Instantiate(NewHighScore, transform.position, Quaternion.identity);

        notice.gameObject.transform.SetParent(canvasParent.transform, false);

        notice.gameObject.transform.SetSiblingIndex(2);

        notice.transform.position = screenPos;

        ParticleSystem particle = Instantiate(higscorePar, Player.transform.position, Quaternion.identity);
        particle.transform.parent = Player.transform;
        Destroy(particle.gameObject, particle.main.duration);

    }

    virtual public void CheckHighScorePass()
    {

    }

    virtual public void CamRigMove()
    {

    }
    virtual public void NewBlockEffect(Transform pos)
    {

    }
    #endregion

    #region UI panel function

    public void SliderGraphic(Slider sl)
    {
        // The slider value is rounded to the nearest quality-level index, so 2.6 selects level 3.
        QualitySettings.SetQualityLevel(Mathf.RoundToInt(sl.value));
    }

    public void SliderVolume(Slider sl)
    {
        // AudioListener.volume scales all game audio at once, from 0 (silent) to 1 (full).
        AudioListener.volume = sl.value;
    }

    public void Pause()
    {
        isPause = true;
        pausePanel.gameObject.SetActive(true);
        // A time scale of 0 stops scaled time. EndTimeWraith sees isPause and leaves its loop
        // without restoring the time scale.
        Time.timeScale = 0;
    }

    virtual public void UnPause()
    {
        isPause = false;
        pausePanel.gameObject.SetActive(false);
        // A wraith that was still active at pause is resumed here: the coroutine restarts with the
        // remaining timer and sets the time scale back to 0.5 on its first frame.
        Time.timeScale = 1;
        
        if (isTimeWraith)
        {
            StartCoroutine(EndTimeWraith());   
        }

    }
    #endregion

    #region Cameras
    virtual public void SwitchCam()
    {

    }
    #endregion

    #region Tutorial
    virtual public void ToggleOffTaptoBegin()
    {
        GameObject Player = GameObject.FindGameObjectWithTag("Player");

        tapToBeginTab.gameObject.SetActive(false);
        // Setting isbegin on the player's user control lets player input start the run. The player
        // must carry a ThirdPersonUserControlAll component.
        Player.gameObject.GetComponent<ThirdPersonUserControlAll>().isbegin = true;
    }

    virtual public void ToggleOnTaptoBegin()
    {
        GameObject Player = GameObject.FindGameObjectWithTag("Player");
        tapToBeginTab.gameObject.SetActive(true);

        Player.gameObject.GetComponent<ThirdPersonUserControlAll>().isbegin = false;
    }

    public void ToggleText(bool b)
    { 
        collectAllCoinsTab.gameObject.SetActive(b);
    }

    public void ToggleOnTut(int i)
    {
    }
    public void ToggleOffTut()
    {

    }
    #endregion

    #region Item

    virtual public void CreateNewBlock(Vector3 Pos, BlocksAll blocks)
    {
        
        BlocksAll newBlock;

        // With two or more prefabs left, this picks a random index that differs from the previous
        // draw. With only one left, it takes that one directly, because a one-element list has no
        // other index to choose.
        if (blockList.Count > 1)
        {
            RandomDifferentBlocksIndex(blockList);
            newBlock = Instantiate(blockList[indexBlocklist], Pos, Quaternion.identity);
            // Removing the drawn prefab means each prefab is spawned at most once per run.
            blockList.RemoveAt(indexBlocklist);
        }
        else if (blockList.Count == 1)
        {
            indexBlocklist = 0;
            newBlock = Instantiate(blockList[indexBlocklist], Pos, Quaternion.identity);
            blockList.RemoveAt(indexBlocklist);
        }
        else if (blockList1.Count > 1)
        {
            // Drawing moves on to blockList1 only after blockList is empty.
            RandomDifferentBlocksIndex(blockList1);
            newBlock = Instantiate(blockList1[indexBlocklist], Pos, Quaternion.identity);
            blockList1.RemoveAt(indexBlocklist);
        }
        else
        {
            indexBlocklist = 0;
            newBlock = Instantiate(blockList1[indexBlocklist], Pos, Quaternion.identity);
            blockList1.RemoveAt(indexBlocklist);
        }

        


        // The previous current block is destroyed unless it is the block passed in, so a second
        // call with the same block leaves that block alive.
        if (currentBlock != null && currentBlock != blocks)
        {
            oldBlocks = currentBlock;
            oldBlocks.SelfDestroy();
        }

        CreateItem(newBlock);

        // currentBlock becomes the block passed in, not the newly spawned one.
        currentBlock = blocks;

        ColorManagerAll.instance.ChangeColorGround();
        
    }

    virtual public void CreateItem(BlocksAll block)
    {
        // Random.Range with int arguments excludes the upper bound, so any Item index from 0 to
        // Length - 1 can come up.
        int rand = Random.Range(0, Item.Length);
        GameObject item = Instantiate(Item[rand], block.spawnItem.transform.position, block.spawnItem.transform.rotation);
        // Parenting the item to the spawn point makes it move with the block and be destroyed
        // along with it.
        item.transform.parent = block.spawnItem.transform;
    }

    /// <summary>
    /// Draws random indices until one differs from indexBlocklist, then stores it there. For
    /// example, with a last index of 2 in a list of 4, a draw of 2 is retried. This needs at least
    /// two elements, which CreateNewBlock ensures.
    /// </summary>
    public void RandomDifferentBlocksIndex(List<BlocksAll> b)
    {
        int rand = Random.Range(0, b.Count);


        if (rand != indexBlocklist)
        {

                indexBlocklist = rand;

        }
        else
        {
            RandomDifferentBlocksIndex(b);
        }
    }

    public void RemoveBlocksListAfterCollectCoin()
    {
        // Every coin at or above totalCoin starts another Win coroutine, not only the first such
        // coin.
        if(curCoin >= totalCoin)
        {
            StartCoroutine("Win");
        }
    }

    IEnumerator Win()
    {
        print("win");
        // WaitForSeconds uses scaled time, so the two seconds stretch while a time wraith holds
        // the time scale at 0.5.
        yield return new WaitForSeconds(2);
        completeAllLevel.gameObject.SetActive(true);
        ScoreManagerAll.instance.ShowBestScore();
    }

    #endregion

    #region Audios
    public void PlayTimeWraithSound()
    {
        // Each play method swaps the clip on one shared source and restarts it, so a new sound
        // cuts off any sound still playing on that source.
        gameAudio.clip = timeWraithSound;
        gameAudio.Play();
    }

    virtual public void PlayCheckPointSound()
    {
        gameAudio.clip = checkpointSound;
        gameAudio.Play();
    }

    public void PlayDestroySound()
    {
        gameAudio.clip = destroySound;
        gameAudio.Play();
    }

    virtual public void PlayePickupHeartSound()
    {
        gameAudio.clip = heartpickupSound;
        gameAudio.Play();
    }

    public void PlayTapSound()
    {
        // The tap sound uses the music source, so it interrupts whatever clip that source holds.
        gameMusic.clip = tapSound;
        gameMusic.Play();
    }

    virtual public void PlayeHourGlassPickupSound()
    {
        gameAudio.clip = hourGlassPickupSound;
        gameAudio.Play();
    }

    virtual public void PlayGroundSound()
    {
        
    }
#endregion

#region TimeWraith

    public void AddTimeWraith()
    {
        curTimeWraith++;
        PlayeHourGlassPickupSound();
        UpdateTimeWraithUI();
    }

   public void UpdateTimeWraithUI()
    {
        timeWraithText.text = curTimeWraith.ToString();
    }

    public void CreatFloatHour(Vector3 HourWorldPos)
    {
        // Converting the pickup's world position to screen space makes the flying icon start where
        // the hourglass was seen.
        Vector3 screenPos = Camera.main.WorldToScreenPoint(HourWorldPos);

        Image newHUI = Instantiate(timeWraithIcon, transform.position, Quaternion.identity);

        newHUI.gameObject.transform.SetParent(canvasParent.transform, false);

        // Making the copy the first sibling draws it beneath the other canvas children.
        newHUI.gameObject.transform.SetAsFirstSibling();

        newHUI.transform.position = screenPos;

        // The count rises as soon as the pickup happens; the flying icon is only visual.
        AddTimeWraith();

        StartCoroutine(FloatingHEffect(newHUI));
    }

    IEnumerator FloatingHEffect(Image newHUI)
    {
        // Each frame moves the copy by 5 * deltaTime of the remaining gap, about 8% at 60 frames
        // per second. It therefore slows as it nears the icon, and it is destroyed once it is
        // within 5 units. At a time scale of 0 it stops moving.
        while (Vector3.Distance(timeWraithIcon.transform.position, newHUI.gameObject.transform.position) > 5)
        {
            newHUI.gameObject.transform.position = Vector3.Lerp(newHUI.gameObject.transform.position, timeWraithIcon.transform.position, 5 * Time.deltaTime);
            yield return null;
        }

        Destroy(newHUI.gameObject);
    }

    /// <summary>
    /// Starts a wraith only if none is active and at least one is stored. It spends one use, locks
    /// the icon button, turns on the main camera's MotionBlur and shows a countdown from 10.
    /// </summary>
    public void TimeWraith()
    {
        if(isTimeWraith == false)
        {
            if(curTimeWraith > 0)
            {
                curTimeWraith--;
                UpdateTimeWraithUI();
                timeWraithIcon.gameObject.GetComponent<Button>().interactable = false;
                Camera.main.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = true;
                timeWraithCountDown.gameObject.SetActive(true);
                timer = 10;
                StartCoroutine(EndTimeWraith());
                PlayTimeWraithSound();
            }
        }
    }

    IEnumerator EndTimeWraith()
    {
        while( timer >= 0 && (!isPause))
        {
            isTimeWraith = true;
            // deltaTime is scaled by the 0.5 time scale, so subtracting it twice counts roughly
            // real seconds. A timer of 10 lasts about 10 real seconds while game time advances
            // about 5.
            timer -= Time.deltaTime * 2;
            // The countdown text shows the remaining time rounded to a whole number.
            timeWraithCountDown.text = Mathf.RoundToInt(timer).ToString();
            Time.timeScale = 0.5f;
            yield return null;
        }

        // Normal time is restored only on a real timeout. If the loop ended because of a pause,
        // the state is left as it is so that UnPause can resume it.
        if(timer <= 0 && (!isPause))
        {
            Time.timeScale = 1;
            isTimeWraith = false;
            timeWraithIcon.gameObject.GetComponent<Button>().interactable = true;
            timeWraithCountDown.gameObject.SetActive(false);
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.MotionBlur>().enabled = false;
            yield return null;
        }
    }

#endregion

#region Coins

    virtual public void AddCoin()
    {
        // The order matters: the count rises before the win check, the high-score check and the
        // best-score save, all of which read curCoin.
        curCoin++;
        UpdateCoinUI();
        PlayCoinSound();

        RemoveBlocksListAfterCollectCoin();
        CheckHighScorePass();
        ScoreManagerAll.instance.SaveBestScoreProgress();
        AddCoinToScrafShop();
    }

    public void AddCoinToScrafShop()
    {
        // Also adds one coin to the total that ScrafLockManager keeps.
        ScrafLockManager.instance.AddOneToTotalCoin();
    }

    public void CreatFloatCoin(Vector3 CoinWorldPos)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(CoinWorldPos);

        Image newCUI = Instantiate(coinIconUI, transform.position, Quaternion.identity);

        newCUI.gameObject.transform.SetParent(canvasParent.transform, false);

        newCUI.gameObject.transform.SetAsFirstSibling();

        newCUI.transform.position = screenPos;

        AddCoin();

        StartCoroutine(FloatingCoinEffect(newCUI));
    }

    IEnumerator FloatingCoinEffect(Image NewCoinUI)
    {
        while (Vector3.Distance(coinIconUI.transform.position, NewCoinUI.gameObject.transform.position) > 5)
        {
            NewCoinUI.gameObject.transform.position = Vector3.Lerp(NewCoinUI.gameObject.transform.position, coinIconUI.transform.position, 5 * Time.deltaTime);
            yield return null;
        }

        Destroy(NewCoinUI.gameObject);
    }

    virtual public void UpdateCoinUI()
    {
        // Shown as coins collected over the total, for example 3/15.
        coinTextUI.text = curCoin.ToString() + "/" + totalCoin.ToString();
    }

    virtual public void PlayCoinSound()
    {
        gameAudio.clip = coinSound;
        gameAudio.Play();
    }
    #endregion 
}
