/*
 * A game-mode variant of the manager. Blocks are drawn at random with replacement, an item appears
 * on a new block only by chance, each new block raises the shared speed and each death lowers it.
 * It keeps one block ahead in nextBlocks, which must allow a flip before the player can start or
 * jump, and it destroys the block just left. Coins play a cycling sequence of notes and are
 * checked against the best score loaded at Start.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityEngine.UI;


public class GameManagerFlipper : GameManagerAll
{
    /// <summary>
    /// Best score read from PlayerPrefs at Start; it does not change during the run.
    /// </summary>
    private float curHighScore;
    public GameObject Camrig;
    public float MaxSpeed = 5;

    public int maxChance = 5;
    /// <summary>
    /// Coin count at which maxChance was last raised. It starts at -1 so that the zero-coin case
    /// counts as new.
    /// </summary>
    private float chanceCoin = -1;
    public AudioClip[] CoinNotesSound;
    private int curNote;

    public override void CamRigMove()
    {
        // Sets the rig's z to the negative of its height, so a y of 4 gives a z of -4.
        Camrig.transform.position = new Vector3(Camrig.transform.position.x, Camrig.transform.position.y, -Camrig.transform.position.y);
    }

    private void IncreaseSpeed()
    {
        // Speed grows by 0.1 while it is at or below MaxSpeed, so it can end one step above it:
        // 5.0 becomes 5.1 and then stops growing.
        if (SpeedManagerFlipper.instance.maxSpeed <= MaxSpeed)
        {
            SpeedManagerFlipper.instance.maxSpeed += 0.1f;
        }
    }

    public override void ReduceSpeed()
    {
        SpeedManagerFlipper.instance.maxSpeed -= 0.3f;

        // The speed has a floor of 1.5: 1.6 minus 0.3 gives 1.3, which is clamped to 1.5.
        if(SpeedManagerFlipper.instance.maxSpeed <= 1.5f)
        {
            SpeedManagerFlipper.instance.maxSpeed = 1.5f;
        }


        // The next block's animator plays at the new speed straight away.
        nextBlocks.ani.speed = SpeedManagerFlipper.instance.maxSpeed;
    }

    public override void Start()
    {
        instance = this;
        // Base Start is not called, so the coin total is fixed at 200 instead of being derived
        // from the block lists.
        totalCoin = 200;
        UpdateCoinUI();
        UpdateTimeWraithUI();
        quanlitySlider.value = QualitySettings.GetQualityLevel();
        curHighScore = PlayerPrefs.GetFloat(ScoreManagerFlipper.BEST_SCORE_FLIPPER);
        isBegin = false;

        // Any BlocksAll found in the scene serves as the starting current block.
        currentBlock = FindObjectOfType<BlocksAll>();

    }

    override public void ToggleOffTaptoBegin()
    {
        GameObject Player = GameObject.FindGameObjectWithTag("Player");

        if (Player != null  && GameManagerAll.instance.nextBlocks.isFlipPossible())
        {
            tapToBeginTab.gameObject.SetActive(false);
            isBegin = true;

            nextBlocks.ActivateAnimatorInChildren();

            Player.GetComponent<PlayerControllerFlipper>().Visible();

        }
    }

    override public void NewBlockEffect(Transform pos)
    {
        ParticleSystem p = Instantiate(NewBlockEffectPar, pos.position - new Vector3(0, 1.7f, 0), Quaternion.identity);
        p.transform.parent = currentBlock.transform;
        Destroy(p.gameObject, p.main.duration);
    }

    override public void ToggleOnTaptoBegin()
    {
        GameObject Player = GameObject.FindGameObjectWithTag("Player");

        if (Player != null)
        {
            Player.GetComponent<PlayerControllerFlipper>().Invisible();
            isBegin = false;
            curNote = 0;
        }
    }

    override public void CreateNewBlock(Vector3 Pos, BlocksAll blocks)
    {
        // The pick does not remove the prefab, so prefabs can repeat.
        indexBlocklist = Random.Range(0, blockList.Count);
        BlocksAll newBlock = Instantiate(blockList[indexBlocklist], Pos, Quaternion.identity);

        if(nextBlocks != null)
        {
            // The effect marks the previous next block, which is about to become the one the
            // player stands on.
            NewBlockEffect(nextBlocks.spawnItem.gameObject.transform);
        }
        // Default blocks keep their collision checker.
        if (currentBlock.isDefautBlocks == false)
        {
            currentBlock.DestroyCollisionChecker();
        }

        // Every 20th coin, counting from zero coins, widens the range once so items become rarer:
        // 5 gives 1 in 5, 6 gives 1 in 6.
        if(curCoin % 20 == 0 && curCoin != chanceCoin)
        {
            // On the first call curCoin is 0, so maxChance already goes from 5 to 6 before any
            // coin is collected.
            chanceCoin = curCoin;
            maxChance++;
        }
        
        if(Random.Range(0, maxChance) == 0)
        {
            CreateItem(newBlock);
        }

        nextBlocks = newBlock;
        currentBlock = blocks;
        // The block passed in is destroyed right after it becomes current.
        currentBlock.SelfDestroy();
        IncreaseSpeed();

    }

    override public void CheckHighScorePass()
    {
        // Fires on the coin whose count equals the stored best. With no stored best the value is
        // 0, which curCoin never equals here because AddCoin increments first.
        if (curCoin == curHighScore)
        {
            ShowNewHighScoreFloat();
        }
    }

    override public void CreateItem(BlocksAll block)
    {
        // Blocks without a spawn point get no item. The item's rotation is reset instead of being
        // copied from the spawn point.
        if(block.spawnItem != null)
        {
            int rand = Random.Range(0, Item.Length);
            GameObject item = Instantiate(Item[rand], block.spawnItem.transform.position, Quaternion.identity);
            item.transform.parent = block.spawnItem.transform;
        }
    }

    /// <summary>
    /// This mode plays no checkpoint sound.
    /// </summary>
    override public void PlayCheckPointSound()
    {
    }

    override public void PlayePickupHeartSound()
    {
        gameAudio.clip = heartpickupSound;
        gameAudio.Play();
    }

    override public void PlayeHourGlassPickupSound()
    {
        gameAudio.clip = hourGlassPickupSound;
        gameAudio.Play();
    }

    override public void PlayCoinSound()
    {
        // Notes play in order and wrap around, so with 3 clips the order is 0, 1, 2, 0.
        // ToggleOnTaptoBegin resets to the first note.
        gameMusic.clip = CoinNotesSound[curNote];
        gameMusic.Play();
        curNote++;
        if (curNote >= CoinNotesSound.Length)
            curNote = 0;
    }

    override public void AddCoin()
    {
        curCoin++;
        UpdateCoinUI();
        PlayCoinSound();
        RemoveBlocksListAfterCollectCoin();
        CheckHighScorePass();
        ScoreManagerAll.instance.SaveBestScoreProgress();
        AddCoinToScrafShop();
    }
}
