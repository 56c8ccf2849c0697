/*
 * Runs the level as a singleton. Each coin pickup raises the coin count, plays a sound and spawns
 * the next map block from two prefab lists, and once both lists are used up a win message and the
 * best score are shown. Hourglass pickups add charges of a time effect that, for about ten
 * seconds, halves the speed of non-player animators and turns on motion blur on both cameras. Each
 * pickup also spawns a UI icon at its screen position, and the icon glides toward the matching HUD
 * icon. Sound, quality level and pause go through one shared AudioSource and Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class GameManger : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so other scripts can use it from their Start onward; a second GameManger would
    /// overwrite it.
    /// </summary>
    public static GameManger instance;
    /// <summary>
    /// Each Play method swaps this single source's clip, so a new sound cuts off the one already
    /// playing.
    /// </summary>
    public AudioSource gameAudio;
    //Sounds
    public AudioClip coinSound;
    public AudioClip destroySound;
    public AudioClip heartpickupSound;
    public AudioClip hourGlassPickupSound;
    public AudioClip jumpSound;
    public AudioClip timeWraithSound;

    #region Object
    public GameObject player;

    //Canvas Parent
    public Canvas canvasParent;
    public Camera c;

    /// <summary>
    /// Set by Blocks when the player enters it; CreateNewBlock spawns at its spawnMap point and
    /// lowers its top wall.
    /// </summary>
    public Blocks currentBlock;

    //generated block
    public List<Blocks> blocksList;

    public List<Blocks> blocksList1;
    public GameObject[] Item;
    //collect all coin text
    public Text collectAllCoins;

    //The Text when player got all the block
    public Text completeAllLevel;

    //Quality setting
    public Image pausePanel;
    public Slider qualitySlider;
    #endregion
    //timeWraith
    public bool isTimeWraith;
    /// <summary>
    /// Charges of the time effect, starting at 2 and changed only in whole steps.
    /// </summary>
    public float curTimeWraith = 2;
    public Text timeWraithText;
    public Image timeWraithIcon;
    //TimeWraith Count Down
    public Text timeWraithCountDown;
    //float Timewraiht
    public Vector3 timePos = new Vector3();
    //float Coin
    public Vector3 coinPos = new Vector3();

    float timer;

    //The current Coin count
    public float curCoin = 0;

    //total coin in the scene
    float totalCoin;

    //Coin text
    public Text coinTextUI;

    public Image coinIconUI;
    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        //Refrence
        c = Camera.main;
        player = GameObject.FindGameObjectWithTag("Player");

        // Each coin spawns one block, so with 5 and 3 prefabs the first 8 coins empty the lists
        // and the ninth starts Win, leaving the counter at 9/9.
        totalCoin = blocksList.Count + blocksList1.Count + 1;

        UpdateCoinUI();
        UpdateTimeWraithUI();
        //Quality Setting

        qualitySlider.value = QualitySettings.GetQualityLevel();
    }

    public void PlayTimeWraithSound()
    {
        gameAudio.clip = timeWraithSound;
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

    public void PlayeHourGlassPickupSound()
    {
        gameAudio.clip = hourGlassPickupSound;
        gameAudio.Play();

    }
    public void PlayJumpSound()
    {
        gameAudio.clip = jumpSound;
        gameAudio.Play();
        print("Play Jum Sound");

    }
    #region Block
    /// <summary>
    /// Create a random block and remove it from the list
    /// </summary>
    private void CreateNewBlock()
    {
        // Both lists empty means every prefab has been spawned once.
        if (blocksList.Count + blocksList1.Count <= 0)
        {
            //all blocks done

            StartCoroutine("Win");
            return;

        }

        Blocks newBlock;
        int randomIndex;
        // Every prefab in blocksList is used before any in blocksList1.
        if (blocksList.Count > 0)
        {
            currentBlock.lowerTopWall();

            randomIndex = Random.Range(0, blocksList.Count);

            newBlock = Instantiate<Blocks>(blocksList[randomIndex], currentBlock.spawnMap.transform.position, Quaternion.identity);

            // Removing the picked entry keeps a prefab from spawning twice.
            blocksList.RemoveAt(randomIndex);
        }
        else
        {
            currentBlock.lowerTopWall();

            randomIndex = Random.Range(0, blocksList1.Count);

            newBlock = Instantiate<Blocks>(blocksList1[randomIndex], currentBlock.spawnMap.transform.position, Quaternion.identity);

            blocksList1.RemoveAt(randomIndex);

        }


        currentBlock.lowerTopWall();

        newBlock.NewBlockEffect();

        newBlock.lowerBlocksEffect();

        // Item needs at least one prefab; the int overload excludes Item.Length, so every drawn
        // index is valid.
        int randomItem = Random.Range(0, Item.Length);

        GameObject randomItemNCoin = Instantiate<GameObject>(Item[randomItem], newBlock.respawnNItem.transform.position, Quaternion.identity);

        // Parenting to the new block means the item is destroyed along with that block.
        randomItemNCoin.transform.parent = newBlock.transform;



        //每次生成新的块的时候，同时换一下颜色
        ColorManagerAll.instance.ChangeColorGround();
    }

    IEnumerator Win()
    {
        print("win");
        // WaitForSeconds uses scaled time, so this delay stalls while the game is paused.
        yield return new WaitForSeconds(2);
        completeAllLevel.gameObject.SetActive(true);
        ScoreManager.instance.ShowBestScore();
    }
    #endregion
    #region Quality Setting
    public void SliderGraphic(Slider sl)
    {
        // The slider value is rounded to the nearest quality index, e.g. 2.6 becomes 3.
        QualitySettings.SetQualityLevel(Mathf.RoundToInt(sl.value));
    }
    public void SliderVolume(Slider sl)
    {
        gameAudio.volume = sl.value;
    }
    public void Pause()
    {
        pausePanel.gameObject.SetActive(true);
        // A timeScale of 0 halts scaled-time coroutines and deltaTime-based motion until UnPause
        // sets it back to 1.
        Time.timeScale = 0;
    }
    public void UnPause()
    {
        pausePanel.gameObject.SetActive(false);
        Time.timeScale = 1;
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
        Vector3 HourScreenPos = c.WorldToScreenPoint(HourWorldPos);//可视坐标,世界到屏幕

        //创建新的Hour UI
        Image newHUI = Instantiate<Image>(timeWraithIcon, transform.position, Quaternion.identity);

        // Passing false keeps the prefab's local layout instead of its world transform.
        newHUI.gameObject.transform.SetParent(canvasParent.transform, false);

        newHUI.gameObject.transform.SetAsFirstSibling();

        // The icon's position is set to the pickup's screen point computed above.
        newHUI.transform.position = HourScreenPos;

        AddTimeWraith();

        StartCoroutine(FloatingHEffect(newHUI));
    }

    IEnumerator FloatingHEffect(Image newHUI)
    {
        // Each frame the icon moves 5*deltaTime of the remaining gap, about 8 percent at 60 fps,
        // and it is removed once it is within 5 units.
        while (Vector3.Distance(timeWraithIcon.transform.position, newHUI.gameObject.transform.position) > 5.0f)
        {
            newHUI.gameObject.transform.position = Vector3.Lerp(newHUI.gameObject.transform.position,
                                                                timeWraithIcon.transform.position,
                                                                5.0f * Time.deltaTime);


            yield return null;
        }

        Destroy(newHUI.gameObject);//销毁
    }


    public void TimeWraith()
    {
        // A charge is spent only while no effect is running, so repeated presses cannot stack or
        // extend it.
        if (!isTimeWraith && curTimeWraith > 0)
        {
            curTimeWraith--;
            UpdateTimeWraithUI();

            timeWraithIcon.gameObject.GetComponent<Button>().interactable = false;
            SwitchCam.instance.Cam1.GetComponent<MotionBlur>().enabled = true;
            SwitchCam.instance.Cam2.GetComponent<MotionBlur>().enabled = true;
            timeWraithCountDown.gameObject.SetActive(true);
            // The button stays disabled until EndTimeWraith finishes the countdown.
            timer = 10;

            StartCoroutine(EndTimeWraith());
            PlayTimeWraithSound();
        }
    }

    IEnumerator EndTimeWraith()
    {
        // The loop runs once per frame until timer drops below 0, so the text counts from 10 down
        // to 0.
        while (timer >= 0)
        {
            isTimeWraith = true;
            timer -= Time.deltaTime;
            timeWraithCountDown.text = Mathf.RoundToInt(timer).ToString();

            // The scene is searched every frame so that animators spawned during the effect are
            // slowed too; only animators at exactly speed 1 are halved, so none is halved twice.
            Animator[] animatorInScene = FindObjectsOfType<Animator>();

            foreach (Animator animator in animatorInScene)
            {
                if (animator.speed == 1 && animator.gameObject.tag != "Player")

                    animator.speed = 0.5f;
            }

            yield return null;
        }



        Animator[] animatorInSceneL = FindObjectsOfType<Animator>();

        foreach (Animator animator in animatorInSceneL)
        {
            // Every non-player animator not at speed 1 is reset to 1, including animators that had
            // another speed before the effect.
            if (animator != null && animator.speed != 1 && animator.gameObject.tag != "Player")
                animator.speed = 1f;
        }


        isTimeWraith = false;


        timeWraithIcon.gameObject.GetComponent<Button>().interactable = true;

        timeWraithCountDown.gameObject.SetActive(false);

        SwitchCam.instance.Cam1.GetComponent<MotionBlur>().enabled = false;

        SwitchCam.instance.Cam2.GetComponent<MotionBlur>().enabled = false;



        yield return null;
    }
    #endregion
    #region Add coin
    void AddCoin()
    {
        curCoin++;
        UpdateCoinUI();

        PlayCoinSound();
        // Each coin spawns exactly one block, which is what ties totalCoin to the list sizes.
        CreateNewBlock();
        AddCoinToScrafShop();
    }

    public void AddCoinToScrafShop()
    {
        ScrafLockManager.instance.AddOneToTotalCoin();
    }

    public void CreatFloatCoin(Vector3 CoinWorldPos)
    {
        Vector3 CoinScreenPos = c.WorldToScreenPoint(CoinWorldPos);//可视坐标,世界到屏幕

        //创建新的Coin UI
        Image newCoinUI = Instantiate<Image>(coinIconUI, transform.position, Quaternion.identity);

        newCoinUI.gameObject.transform.SetParent(canvasParent.transform, false);

        newCoinUI.gameObject.transform.SetAsFirstSibling();

        newCoinUI.transform.position = CoinScreenPos;

        AddCoin();

        StartCoroutine(FloatingCoinEffect(newCoinUI));
    }

    IEnumerator FloatingCoinEffect(Image NewCoinUI)
    {
        // Uses the same easing as FloatingHEffect, aimed at the coin counter icon.
        while (Vector3.Distance(coinIconUI.transform.position, NewCoinUI.gameObject.transform.position) > 5.0f)
        {
            NewCoinUI.gameObject.transform.position = Vector3.Lerp(NewCoinUI.gameObject.transform.position,
                                                                coinIconUI.transform.position,
                                                                5.0f * Time.deltaTime);


            yield return null;
        }

        Destroy(NewCoinUI.gameObject);//销毁
    }

    public void UpdateCoinUI()
    {
        // Shown as current/total, e.g. 3/9.
        coinTextUI.text = curCoin.ToString() + "/" + totalCoin.ToString();
    }

    public void PlayCoinSound()
    {
        gameAudio.clip = coinSound;
        gameAudio.Play();
    }
    #endregion
}
