/*
 * Runs the level: it spawns randomly chosen blocks filled with random items, counts coins against
 * the blocks still to clear, and drives the pause, audio, quality and slow-motion controls.
 * Pickups call CreatFloatCoin or CreatFloatHour with a world position. Each call spawns a UI icon
 * that glides to its HUD counterpart, while the count is updated at once. Collecting a coin
 * removes every blockList entry that shares the current block's ID, and an empty list starts the
 * Win coroutine. Other scripts reach this component through the static instance, which Start sets.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityEngine.EventSystems;




public class GameManagerRunner : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so other components can use it only after this component's Start has run.
    /// </summary>
    public static GameManagerRunner instance;
    public AudioSource gameAudio;
    public AudioClip coinSound;
    public AudioClip heartpickupSound;
    public AudioClip destroySound;
    public AudioClip checkpointSound;
    public AudioClip timeWraithSound;
    /// <summary>
    /// Holds the block passed to the latest CreateNewBlock call. Its ID decides which blockList
    /// entries a coin removes, and CreateNewBlock destroys it when a different block is passed.
    /// </summary>
    public BlocksRunner currentBlock;
    private BlocksRunner oldBlocks;
    
    public Canvas canvasParent;

    public Text completeAllLevel;

    /// <summary>
    /// Index of the last prefab used from blockList, kept so that the next roll picks a different
    /// one.
    /// </summary>
    int indexBlocklist;
    public GameObject[] Item;
    public List<BlocksRunner> blockList;

    public Image collectAllCoinsTab;
    public Image tapToBeginTab;

    public Image SlideTut;
    public Image SlideDownTut;
    public Image SlideUpTut;

    bool isPause;
    public Image pausePanel;
    public Slider quanlitySlider;

    //TimeWraith
   
    public Text timeWraithText;
    public Image timeWraithIcon;
    /// <summary>
    /// Charges of the slow-motion ability: TimeWraith spends one, an hourglass pickup adds one, and
    /// Reward adds ten.
    /// </summary>
    public float curTimeWraith = 2;
    public bool isTimeWraith;
    /// <summary>
    /// Remaining slow-motion time. TimeWraith sets it to 20 and EndTimeWraith runs it down; it
    /// keeps its value through a pause, so the countdown resumes where it stopped.
    /// </summary>
    private float timer;
    public Text timeWraithCountDown;
    public AudioClip hourGlassPickupSound;

    float totalCoin;
    public float curCoin;
    public Text coinTextUI;
    public Image coinIconUI;
    public Vector3 timePos = new Vector3();
    public Vector3 coinPos = new Vector3();

    // Use this for initialization
    void Start () {
        instance = this;
        // One more than the number of blocks, so four blocks display as 0/5.
        totalCoin = blockList.Count + 1;
        UpdateCoinUI();
        UpdateTimeWraithUI();
        // Starts the slider at the active quality level, so the first move of the slider changes
        // quality relative to that level.
        quanlitySlider.value = QualitySettings.GetQualityLevel();
    }

    public void ToggleOffTaptoBegin()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        tapToBeginTab.gameObject.SetActive(false);
        player.gameObject.GetComponent<ThirdPersonUserControlSpeed>().isbegin = true;

    }

    public void ToggleOnTaptoBegin()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        tapToBeginTab.gameObject.SetActive(true);
        player.gameObject.GetComponent<ThirdPersonUserControlSpeed>().isbegin = false;
    }
    public void ToggleText(bool b)
    {
        collectAllCoinsTab.gameObject.SetActive(b);
    }

    /// <summary>
    /// A value of 1 shows SlideTut, 2 shows SlideDownTut and 3 shows SlideUpTut; any other value
    /// does nothing.
    /// </summary>
    public void ToggleOnTut(int i)
    {
        
        switch (i)
        {
            case 1://SlideRightLeft
            SlideTut.gameObject.SetActive(true);
                break;
            case 2:
                SlideDownTut.gameObject.SetActive(true);
                break;
            case 3:
                SlideUpTut.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }
    public void ToggleOffTut()
    {
        SlideTut.gameObject.SetActive(false);
        SlideDownTut.gameObject.SetActive(false);
        SlideUpTut.gameObject.SetActive(false);
    }
    /// <summary>
    /// Instantiates a blockList prefab at Pos and fills each of its spawn points with a random Item
    /// entry. It then records blocks, not the new instance, as currentBlock.
    /// </summary>
    public void CreateNewBlock(Vector3 Pos, BlocksRunner blocks)
    {
        // Rerolling for a different index needs at least two entries. With a single entry, index 0
        // is always used; an emptied list, whose win is pending, spawns nothing.
        if (blockList.Count == 0)
        {
            return;
        }
        if (blockList.Count > 1)
        {
            RandomDifferentBlocksIndex();
        }
        else 
        {
            indexBlocklist = 0;
        }

        BlocksRunner newBlock = Instantiate(blockList[indexBlocklist], Pos, Quaternion.identity);
       
        // Passing the current block again keeps it alive; otherwise the old current block is
        // destroyed now that its successor exists.
        if (currentBlock != null && currentBlock != blocks)
        {
            oldBlocks = currentBlock;
            Destroy(oldBlocks.gameObject);
        }
        foreach (ItemSpawnRunner i in newBlock.spawnItem)
        {
            print("new Item");
            // The integer Random.Range excludes its upper bound, so any Item entry can be picked
            // and the index stays in range.
            int randomItem = Random.Range(0, Item.Length);
            GameObject obj = Instantiate(Item[randomItem], i.transform.position, Quaternion.identity);
            // Parenting makes the item follow its spawn point and be destroyed along with it.
            obj.transform.parent = i.transform;

         
        }
        currentBlock = blocks;
        
        ColorManagerAll.instance.ChangeColorGround();
    }

    /// <summary>
    /// Picks a random index that differs from indexBlocklist, rolling again recursively on a
    /// repeat. CreateNewBlock calls it only with two or more entries, so a different index always
    /// exists. For example, with three entries and a last index of 1, a roll of 1 repeats until it
    /// gives 0 or 2.
    /// </summary>
    void RandomDifferentBlocksIndex()
    {
        int index = Random.Range(0, blockList.Count);

        if (index != indexBlocklist)
        {
            indexBlocklist = index;
        }
        else 
        {
            RandomDifferentBlocksIndex();
        }
       
    }
    public void RemoveBlocksListAfterCollectCoin()
    {
       
        // RemoveAt(i--) steps back, so the element that slides into slot i is checked as well. As
        // a result, every entry with the current block's ID is removed, not only the first.
        for (int i = 0; i < blockList.Count; i++)
        {
            if (currentBlock.ID == blockList[i].ID)
            {
                blockList.RemoveAt(i--);
            }
        }
        
        if (blockList.Count <= 0)
        {      
            // Win waits two seconds, then shows the completion text and the best score.
            StartCoroutine("Win");
        }
    }

    IEnumerator Win()
    {
        print("win");
        yield return new WaitForSeconds(2);
        completeAllLevel.gameObject.SetActive(true);
        ScoreManagerRunner.instance.ShowBestScore();
    }

  public  void PlayCheckPointSound()
    {
        gameAudio.clip = checkpointSound;
        gameAudio.Play();
    }

   public void PlayDestroySound()
    {
        gameAudio.clip = destroySound;
        gameAudio.Play();
    }
   public void PlayePickupHeartSound()
    {
        gameAudio.clip = heartpickupSound;
        gameAudio.Play();
    }
    public void SliderGraphic(Slider sl)
    {
        // Quality levels are whole numbers, so the slider value is rounded; for example, 2.6
        // selects level 3.
        QualitySettings.SetQualityLevel(Mathf.RoundToInt(sl.value));
    }
    public void SliderVolume(Slider sl)
    {
        gameAudio.volume = sl.value;
    }

    public void Pause()
    {
        pausePanel.gameObject.SetActive(true);
        // A timeScale of 0 also stops the slow-motion countdown and the floating icons, because
        // both advance by Time.deltaTime.
        Time.timeScale = 0;
        isPause = true;
    }
    public void UnPause()
    {
        pausePanel.gameObject.SetActive(false);
        isPause = false;
        Time.timeScale = 1;
        // A pause makes EndTimeWraith exit with timer and isTimeWraith unchanged. A new coroutine
        // then resumes the remaining countdown and sets timeScale back to 0.5.
        if (isTimeWraith)
        {
            StartCoroutine(EndTimeWraith());
        }
    }

    public void AddTimeWraith()
    {
        curTimeWraith += 1;
        PlayeHourGlassPickupSound();
        UpdateTimeWraithUI();
    }
    public void PlayTimeWraithSound()
    {
        gameAudio.clip = timeWraithSound;
        gameAudio.Play();
    }

    public void PlayeHourGlassPickupSound()
    {
        gameAudio.clip = hourGlassPickupSound;
        gameAudio.Play();
    }
    public void UpdateTimeWraithUI()
    {
        timeWraithText.text = curTimeWraith.ToString();
    }

    /// <summary>
    /// Places a copy of the hourglass HUD icon at the pickup's screen position and credits the
    /// charge at once. SetAsFirstSibling draws the copy behind the canvas's other children.
    /// </summary>
    public void CreatFloatHour(Vector3 HourWorldPos)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(HourWorldPos);
        Image newHUI = Instantiate(timeWraithIcon, transform.position, Quaternion.identity);
        newHUI.gameObject.transform.SetParent(canvasParent.transform, false);
        newHUI.gameObject.transform.SetAsFirstSibling();
        newHUI.transform.position = screenPos;
        AddTimeWraith();
        StartCoroutine(FloatingHEffect(newHUI));
    }
    IEnumerator FloatingHEffect(Image newHUI)
    {
        // Each frame closes 5*deltaTime of the remaining gap, about 8% at 60 fps, so the icon
        // slows as it nears the target. The icon is destroyed once it is within 5 units.
        while (Vector3.Distance(timeWraithIcon.transform.position, newHUI.gameObject.transform.position) > 5f)
        {
            newHUI.gameObject.transform.position = Vector3.Lerp(newHUI.gameObject.transform.position, timeWraithIcon.transform.position, 5 * Time.deltaTime);
            yield return null;
        }
        Destroy(newHUI.gameObject);
    }

    public void TimeWraith()
    {
        // Starts only when slow motion is not already running and at least one charge is left.
        if(isTimeWraith == false && curTimeWraith>0)
        {
            curTimeWraith--;
            UpdateTimeWraithUI();
            timeWraithIcon.gameObject.GetComponent<Button>().interactable = false;

            Camera.main.GetComponent<MotionBlur>().enabled = true;
            timeWraithCountDown.gameObject.SetActive(true);
            timer = 20;
            StartCoroutine(EndTimeWraith());
            PlayTimeWraithSound();
        }
    }
    IEnumerator EndTimeWraith()
    {
        while (timer >= 0 && isPause == false)
        {
            isTimeWraith = true;
            // At timeScale 0.5, deltaTime is half the real frame time, so doubling it makes the
            // 20-unit timer last about 20 real seconds.
            timer -= Time.deltaTime*2;
            timeWraithCountDown.text = Mathf.RoundToInt(timer).ToString();
            // Set again every frame, which also restores slow motion after UnPause has set
            // timeScale to 1.
            Time.timeScale = 0.5f;
            yield return null;
        }
        // Ends slow motion and re-enables the button only when the timer has run out, not when the
        // loop stopped for a pause.
        if (timer <= 0 && isPause == false)
        {
            Time.timeScale = 1;
            isTimeWraith = false;
            timeWraithIcon.gameObject.GetComponent<Button>().interactable = true;
            timeWraithCountDown.gameObject.SetActive(false);
            Camera.main.GetComponent<MotionBlur>().enabled = false;
            yield return null;
        }
    }
 

    /// <summary>
    /// The coin is counted, shown and sounded first. Then the current block's entries leave
    /// blockList, which may start Win, and finally the shop total gains one coin.
    /// </summary>
    void AddCoin()
    {
        curCoin++;
        UpdateCoinUI();
        PlayCoinSound();
       
        RemoveBlocksListAfterCollectCoin();
        AddCoinToScrafShop();
    }
    public void AddCoinToScrafShop()
    {
        ScrafLockManager.instance.AddOneToTotalCoin();
    }
    /// <summary>
    /// Works like CreatFloatHour, but for coins: it places a copy of the coin HUD icon at the
    /// pickup's screen position, credits the coin at once and starts the glide.
    /// </summary>
    public void CreatFloatCoin(Vector3 CoinWorldPos)
    {
        Vector3 screenPos = Camera.main.WorldToScreenPoint(CoinWorldPos);
        Image newCoinUI = Instantiate(coinIconUI, transform.position, Quaternion.identity);
        newCoinUI.gameObject.transform.SetParent(canvasParent.transform, false);
        newCoinUI.gameObject.transform.SetAsFirstSibling();
        newCoinUI.transform.position = screenPos;
        AddCoin();
        StartCoroutine(FloatingCoinEffect(newCoinUI));
    }
    IEnumerator FloatingCoinEffect(Image NewCoinUI)
    {
        while (Vector3.Distance(coinIconUI.transform.position, NewCoinUI.gameObject.transform.position) > 5f)
        {
            NewCoinUI.gameObject.transform.position = Vector3.Lerp(NewCoinUI.gameObject.transform.position, coinIconUI.transform.position, 5 * Time.deltaTime);
            yield return null;
        }
        Destroy(NewCoinUI.gameObject);
    }
    public void UpdateCoinUI()
    {
        // Displays text such as "3/5"; whole float values print without decimals.
        coinTextUI.text = curCoin + "/" + totalCoin;
    }
    public void PlayCoinSound()
    {
        gameAudio.clip = coinSound;
        gameAudio.Play();
    }
}
