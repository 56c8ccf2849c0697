using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The Speed scene, built as its scene file would hold it: GameManagerAll itself draws four
/// BlocksAll sections (two in each list), each with one coin and one hazard, after the default
/// block the player starts on.
/// </summary>
public static class SpeedScene
{
    public static void Build()
    {
        Kit.Common(typeof(AdsManagerAll));

        ScoreManagerSpeed score = Kit.Obj<ScoreManagerSpeed>("ScoreManagerSpeed");
        Kit.Fill(score);

        GameManagerAll game = Kit.Obj<GameManagerAll>("GameManagerAll");
        game.blockList = new List<BlocksAll> { Section("Blocks1", 1), Section("Blocks2", 2) };
        game.blockList1 = new List<BlocksAll> { Section("Blocks3", 3), Section("Blocks4", 4) };
        game.Item = new[] { Kit.Prefab(Kit.HeartAll()), Kit.Prefab(Kit.HourGlassAll()) };
        game.NewHighScore = Kit.Notice();
        Kit.Fill(game);
        game.completeAllLevel.text = "All levels complete";

        PlayerManagerAll players = Kit.Obj<PlayerManagerAll>("PlayerManagerAll");
        players.PlayerPrefab = Kit.Prefab(Kit.Player(null, typeof(ThirdPersonUserControlSpeed)));
        Kit.Fill(players);
        players.deathText.text = "0";
        Kit.Player(players.transform, typeof(ThirdPersonUserControlSpeed));

        BlocksAll start = Kit.Trigger("Blocks", null).AddComponent<BlocksAll>();
        start.isDefautBlocks = true;
        Kit.Ground("Ground", start.transform, 0, 0, 0);
        start.spawnPoint = Kit.Obj("spawnPoint", start.transform);
        start.spawnMap = Kit.Obj("spawnMap", start.transform, 0, 0, 10);
        start.spawnItem = Kit.Obj("spawnItem", start.transform, 0, 1, 3);
        Object.Instantiate(game.Item[0], new Vector3(0, 1, 2), Quaternion.identity).name = "Heart";
        Object.Instantiate(game.Item[1], new Vector3(0, 1, 4), Quaternion.identity).name = "HourGlass";
    }

    /// <summary>
    /// A section prefab: its trigger, ground, respawn point, where the next one goes, the item
    /// spawn point, a coin in its text trigger, and a hazard made last.
    /// </summary>
    static BlocksAll Section(string name, int id)
    {
        BlocksAll b = Kit.Trigger(name, null).AddComponent<BlocksAll>();
        b.ID = id;
        Kit.Ground("Ground", b.transform, 0, 0, 0);
        b.spawnPoint = Kit.Obj("spawnPoint", b.transform);
        b.spawnMap = Kit.Obj("spawnMap", b.transform, 0, 0, 10);
        b.spawnItem = Kit.Obj("spawnItem", b.transform, 0, 1, 2);
        GameObject text = Kit.Trigger("CoinTriggerTextAll", b.transform, 0, 1, 4);
        text.AddComponent<CoinTriggerTextAll>();
        Kit.Trigger("Coin", text.transform).AddComponent<CoinAll>();
        Kit.Trigger("Block", b.transform, id % 2 == 0 ? 1 : -1, 0.5f, 3).AddComponent<BlockAll>();
        Kit.Prefab(b.gameObject);
        return b;
    }
}
