/*
 * Drives the Zigzag scene and checks tapping to begin and turn, and the speed rise per coin with
 * its cap, floor and speedSlide fill. It also checks ground and skybox colour changes, the
 * new-high-score notice, and the block pool switching at a hundred coins.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ZigzagTests
{
    static GameManagerZigzag Game()
    {
        return (GameManagerZigzag)GameManagerAll.instance;
    }

    static Vector3 Heading()
    {
        return GameObject.FindGameObjectWithTag("Player").transform.forward;
    }

    static void Coin()
    {
        // Reaches a block and then takes its coin.
        Play.Do("touch BlocksZ", "touch Coin");
    }

    [Fact]
    public void FirstTapBeginsTapsAlternateTurnsAndEachCoinSpeedsUpToTheMax()
    {
        Play.Load("Zigzag");
        Play.Do("click MovementInputZigzag PointerUp");
        Assert.False(Play.Shown("tapToBeginTab"));
        Assert.True(Heading() == Vector3.forward);
        for (int i = 1; i <= 3; i++)
        {
            Play.Do("click MovementInputZigzag PointerUp");
            // Odd taps head along -x, and even taps head back along forward.
            Assert.True(Heading() == (i % 2 == 1 ? -Vector3.right : Vector3.forward));
        }
        Coin();
        Coin();
        Assert.Equal("2", Play.Text("coinTextUI"));
        // Each coin adds 0.01, so two coins take the speed from 1 to 1.02, and the slide fills
        // 0.02 of the range from 1 to the max of 2.
        Assert.Equal(1.02f, Time.timeScale, 4);
        Assert.Equal(0.02f, Host.Find("speedSlide").GetComponent<Image>().fillAmount, 4);
        Game().curSpeed = Game().maxSpeed;
        Coin();
        Assert.Equal(2f, Time.timeScale);
        Assert.Equal(1f, Host.Find("speedSlide").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void GroundChangesPerBlockSkyboxEveryThirdDeathAndNoticeAtTheOldBest()
    {
        Play.Load("Zigzag");
        // Saved after Play.Load clears data, and the scene is then reloaded so the run starts with
        // a best of 2.
        PlayerPrefs.SetFloat(ScoreManagerZigzag.BEST_SCORE_ZIGZAG, 2);
        Play.Do("click MenuScenceUI LoadGame Zigzag");
        Color sky = Kit.Mat("Skybox").GetColor("_Color1");
        Play.Do("touch BlocksZ", "wait 0.5");
        Assert.NotEqual(Color.white, Kit.Mat("Ground").color);
        // Two deaths leave the skybox as it was, and the third below changes it.
        Play.Do("touch Block", "wait 1.1", "touch Block", "wait 1.1", "wait 1");
        Assert.Equal(sky, Kit.Mat("Skybox").GetColor("_Color1"));
        Play.Do("touch Block", "wait 1.1", "wait 1");
        Assert.NotEqual(sky, Kit.Mat("Skybox").GetColor("_Color1"));
        Play.Do("touch Coin");
        Assert.False(Play.Shown("NewHighScore(Clone)"));
        // The notice appears once the coins reach 2, the old best, and not at 1.
        Coin();
        Assert.True(Play.Shown("NewHighScore(Clone)"));
    }

    static HashSet<int> Draw(int blocks, ref int items)
    {
        HashSet<int> ids = new HashSet<int>();
        for (int i = 0; i < blocks; i++)
        {
            Play.Do("touch BlocksZ");
            BlocksAll b = Host.Find("BlocksZ").GetComponent<BlocksAll>();
            ids.Add(b.ID);
            // A spawnItem with any child counts as a block with an item.
            items += b.spawnItem.GetComponentsInChildren<Transform>().Length > 1 ? 1 : 0;
        }
        return ids;
    }

    [Fact]
    public void PoolChangesExactlyAtAHundredCoinsAndSomeBlocksGetItems()
    {
        Play.Load("Zigzag");
        int items = 0;
        Game().curCoin = 99;
        Assert.Equal(new SortedSet<int> { 0, 1, 2, 3 }, new SortedSet<int>(Draw(30, ref items)));
        // Some draws carry an item, but not all of them.
        Assert.InRange(items, 1, 29);
        Game().curCoin = 100;
        // At 100 coins ID 0 leaves the pool and ID 4 joins it.
        Assert.Equal(new SortedSet<int> { 1, 2, 3, 4 }, new SortedSet<int>(Draw(30, ref items)));
    }

    [Fact]
    public void SpeedPassesTheMaxByUnderOneStepThenClampsAndNeverDropsBelowOne()
    {
        Play.Load("Zigzag");
        Game().curSpeed = 1.995f;
        Coin();
        // From 1.995 one coin overshoots to 2.005, and the next coin clamps it to 2.
        Assert.Equal(2.005f, Time.timeScale, 4);
        Coin();
        Assert.Equal(2f, Time.timeScale);
        Play.Do("click GameManagerZigzag ReduceSpeed");
        // ReduceSpeed takes 0.05 off, and from 1.03 it stops at 1 with an empty slide.
        Assert.Equal(1.95f, Time.timeScale, 4);
        Game().curSpeed = 1.03f;
        Play.Do("click GameManagerZigzag ReduceSpeed");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, Host.Find("speedSlide").GetComponent<Image>().fillAmount);
    }
}
