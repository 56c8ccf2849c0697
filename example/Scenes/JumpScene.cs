using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The Jump scene, built as its scene file would hold it. The run starts on a tower (top at 8, above
/// the jump limit of 7) that the player drops from onto the default block; flat BlocksJump sections
/// follow, 80 in all (the menu's goal), each with a hazard and an item spawn point. A row of five
/// hearts and an hourglass lie on the default block.
/// </summary>
public static class JumpScene
{
    public static void Build()
    {
        Kit.Common(typeof(AdsManagerJump));

        ScoreManagerJump score = Kit.Obj<ScoreManagerJump>("ScoreManagerJump");
        Kit.Fill(score);

        GameManagerJump game = Kit.Obj<GameManagerJump>("GameManagerJump");
        BlocksAll[] sections = { Section("BlocksJump1", 1), Section("BlocksJump2", 2), Section("BlocksJump3", 3), Section("BlocksJump4", 4) };
        game.blockList = new List<BlocksAll>();
        game.blockList1 = new List<BlocksAll>();
        for (int i = 0; i < 40; i++)
        {
            game.blockList.Add(sections[i % 2]);
            game.blockList1.Add(sections[2 + i % 2]);
        }
        game.Item = new[] { Kit.Prefab(Kit.HeartAll()), Kit.Prefab(Kit.HourGlassAll()) };
        game.NewHighScore = Kit.Notice();
        Kit.Fill(game);
        game.completeAllLevel.text = "All levels complete";

        PlayerManagerJump players = Kit.Obj<PlayerManagerJump>("PlayerManagerJump");
        players.PlayerPrefab = Kit.Prefab(Kit.Player(null, typeof(ThirdPersonUserControlAll)));
        Kit.Fill(players);
        players.deathText.text = "0";
        Kit.Player(players.transform, typeof(ThirdPersonUserControlAll), 0, 8, -10);

        Kit.Ui<Image>("MovementInputAll", 540, 960).gameObject.AddComponent<MovementInputAll>();
        AutoCamJump rig = Kit.Obj<AutoCamJump>("AutoCamJump");
        Transform pivot = Kit.Obj("Pivot", rig.transform).transform;
        Camera.main.transform.SetParent(pivot, true);

        Kit.Ground("StartTower", null, 0, 8, -10);
        BlocksJump start = Kit.Trigger("BlocksJump", null).AddComponent<BlocksJump>();
        start.isDefautBlocks = true;
        Kit.Ground("Ground", start.transform, 0, 0, 0);
        start.spawnPoint = Kit.Obj("spawnPoint", start.transform);
        start.spawnMap = Kit.Obj("spawnMap", start.transform, 0, 0, 12);
        start.spawnItem = Kit.Obj<SpawnItemJump>("SpawnItemJump", start.transform, 0, 1, 3).gameObject;
        for (int i = 0; i < 5; i++)
        {
            Object.Instantiate(game.Item[0], new Vector3(0, 1, i - 5), Quaternion.identity).name = "Heart";
        }
        Object.Instantiate(game.Item[1], new Vector3(0, 1, 2), Quaternion.identity).name = "HourGlass";
    }

    /// <summary>
    /// A section prefab: its trigger at the start, ground, respawn point, where the next one goes,
    /// the item spawn point and a hazard (made last, so `touch Block` finds it before the section).
    /// </summary>
    static BlocksAll Section(string name, int id)
    {
        BlocksJump b = Kit.Trigger(name, null).AddComponent<BlocksJump>();
        b.ID = id;
        Kit.Ground("Ground", b.transform, 0, 0, 0);
        b.spawnPoint = Kit.Obj("spawnPoint", b.transform);
        b.spawnMap = Kit.Obj("spawnMap", b.transform, 0, 0, 12);
        b.spawnItem = Kit.Obj<SpawnItemJump>("SpawnItemJump", b.transform, 0, 1, 3).gameObject;
        Kit.Trigger("Block", b.transform, id % 2 == 0 ? 1 : -1, 0.5f, 5).AddComponent<BlockAll>();
        Kit.Prefab(b.gameObject);
        return b;
    }
}
