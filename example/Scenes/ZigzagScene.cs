using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The Zigzag scene, built as its scene file would hold it: the pools blockList to blockList8 hold
/// one BlocksAll section each (BlocksZ0 to BlocksZ8), each with one coin and one hazard; the run
/// starts on the default block.
/// </summary>
public static class ZigzagScene
{
    public static void Build()
    {
        Kit.Common(typeof(AdManagerZigzag));

        ScoreManagerZigzag score = Kit.Obj<ScoreManagerZigzag>("ScoreManagerZigzag");
        Kit.Fill(score);

        GameManagerZigzag game = Kit.Obj<GameManagerZigzag>("GameManagerZigzag");
        game.blockList = Pool(0);
        game.blockList1 = Pool(1);
        game.blockList2 = Pool(2);
        game.blockList3 = Pool(3);
        game.blockList4 = Pool(4);
        game.blockList5 = Pool(5);
        game.blockList6 = Pool(6);
        game.blockList7 = Pool(7);
        game.blockList8 = Pool(8);
        game.Item = new[] { Kit.Prefab(Kit.HeartAll()), Kit.Prefab(Kit.HourGlassAll()) };
        game.NewHighScore = Kit.Notice();
        Kit.Fill(game);
        game.completeAllLevel.text = "All levels complete";

        PlayerManagerAll players = Kit.Obj<PlayerManagerAll>("PlayerManagerAll");
        players.PlayerPrefab = Kit.Prefab(Kit.Player(null, typeof(ThirdPersonUserControlZigzag)));
        Kit.Fill(players);
        players.deathText.text = "0";
        Kit.Player(players.transform, typeof(ThirdPersonUserControlZigzag));

        Kit.Ui<Image>("MovementInputZigzag", 540, 960).gameObject.AddComponent<MovementInputZigzag>();
        AutoCamZigzag rig = Kit.Obj<AutoCamZigzag>("AutoCamZigzag");
        Transform pivot = Kit.Obj("Pivot", rig.transform).transform;
        Camera.main.transform.SetParent(pivot, true);
        game.Cam = new[] { rig.gameObject };

        BlocksAll start = Kit.Trigger("BlocksZ", null).AddComponent<BlocksAll>();
        start.isDefautBlocks = true;
        Kit.Ground("Ground", start.transform, 0, 0, 0);
        start.spawnPoint = Kit.Obj("spawnPoint", start.transform);
        start.spawnMap = Kit.Obj("spawnMap", start.transform, 4, 0, 8);
        start.spawnItem = Kit.Obj("spawnItem", start.transform, 0, 1, 3);
        Object.Instantiate(game.Item[0], new Vector3(0, 1, 2), Quaternion.identity).name = "Heart";
        Object.Instantiate(game.Item[1], new Vector3(0, 1, 4), Quaternion.identity).name = "HourGlass";
    }

    /// <summary>
    /// A pool of one section prefab: its trigger, ground, respawn point, where the next one goes
    /// (to the other side each time), the item spawn point, a coin in its text trigger, and a
    /// hazard made last.
    /// </summary>
    static List<BlocksAll> Pool(int id)
    {
        BlocksAll b = Kit.Trigger("BlocksZ" + id, null).AddComponent<BlocksAll>();
        b.ID = id;
        float side = id % 2 == 0 ? -4 : 4;
        Kit.Ground("Ground", b.transform, 0, 0, 0);
        b.spawnPoint = Kit.Obj("spawnPoint", b.transform);
        b.spawnMap = Kit.Obj("spawnMap", b.transform, side, 0, 8);
        b.spawnItem = Kit.Obj("spawnItem", b.transform, 0, 1, 2);
        GameObject text = Kit.Trigger("CoinTriggerTextAll", b.transform, 0, 1, 4);
        text.AddComponent<CoinTriggerTextAll>();
        Kit.Trigger("Coin", text.transform).AddComponent<CoinAll>();
        Kit.Trigger("Block", b.transform, -side / 4, 0.5f, 3).AddComponent<BlockAll>();
        Kit.Prefab(b.gameObject);
        return new List<BlocksAll> { b };
    }
}
