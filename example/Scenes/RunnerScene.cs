using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The Runner scene, built as its scene file would hold it: track blocks ten units long along z,
/// each a checkpoint trigger over a solid ground (top at y 0) with a spawn point, item spawn points,
/// a hazard, a coin inside its hint trigger and an animator trigger. The starting block's ID (0)
/// is none of the prefabs', so its coin is the extra one in the total.
/// </summary>
public static class RunnerScene
{
    public static void Build()
    {
        Kit.Common(typeof(AdsManagerRunner));

        ScoreManagerRunner score = Kit.Obj<ScoreManagerRunner>("ScoreManagerRunner");
        Kit.Fill(score);

        GameManagerRunner game = Kit.Obj<GameManagerRunner>("GameManagerRunner");
        game.blockList = new List<BlocksRunner>
        {
            Kit.Prefab(Block("BlocksRunner1", 1).gameObject).GetComponent<BlocksRunner>(),
            Kit.Prefab(Block("BlocksRunner2", 2).gameObject).GetComponent<BlocksRunner>()
        };
        game.Item = new[] { Kit.Prefab(Heart(null)), Kit.Prefab(HourGlass(null)) };
        Kit.Fill(game);
        game.completeAllLevel.text = "All levels complete";

        // The starting block, with a heart and an hourglass at its item spawn points.
        BlocksRunner start = Block("BlocksRunner", 0);
        ItemSpawnRunner[] points = start.GetComponentsInChildren<ItemSpawnRunner>();
        Heart(points[0].transform);
        HourGlass(points[1].transform);
        game.currentBlock = start;

        PlayerManagerRunner lives = Kit.Obj<PlayerManagerRunner>("PlayerManagerRunner");
        Vector3 at = start.spawnPoint.transform.position;
        Kit.Player(lives.transform, typeof(ThirdPersonUserControlSpeed), at.x, at.y, at.z);
        lives.PlayerPrefab = Kit.Prefab(Kit.Player(null, typeof(ThirdPersonUserControlSpeed)));
        Kit.Fill(lives);
        lives.deathText.text = "0";

        // The drag area, its touch point and the jump/slide markers 150 pixels above and below the
        // drag's start.
        MovementInputRunner input = Kit.Obj<MovementInputRunner>("MovementInputRunner", Kit.Canvas, 540, 960);
        input.pivotB = Kit.Obj("pivotB", Kit.Canvas, 980, 960);
        input.pivotBUp = Kit.Obj<Image>("pivotBUp", input.pivotB.transform, 0, 150);
        input.pivotBDown = Kit.Obj<Image>("pivotBDown", input.pivotB.transform, 0, -150);
        input.pivotB.SetActive(false);
        Kit.Fill(input);
    }

    /// <summary>
    /// A block: the checkpoint trigger over its length, its ground, the player's spawn point near
    /// its start, the next block's anchor at its end, two item spawn points, a hazard with an
    /// animator, a coin inside its hint trigger and the trigger that starts the animators.
    /// </summary>
    static BlocksRunner Block(string name, int id)
    {
        GameObject root = Kit.Trigger(name, null);
        BoxCollider area = root.GetComponent<BoxCollider>();
        area.size = new Vector3(3, 4, 10);
        area.center = new Vector3(0, 2, 5);
        BlocksRunner block = root.AddComponent<BlocksRunner>();
        block.ID = id;

        Kit.Ground("Ground", root.transform, 0, 0, 5);
        block.spawnPoint = Kit.Obj("spawnPoint", root.transform, 0, 0, 1);
        block.spawnMap = Kit.Obj("spawnMap", root.transform, 0, 0, 10);
        Kit.Obj<ItemSpawnRunner>("ItemSpawnRunner", root.transform, -1, 0.5f, 3);
        Kit.Obj<ItemSpawnRunner>("ItemSpawnRunner", root.transform, 1, 0.5f, 6);
        Kit.Trigger("ActivateAnimatorRunner", root.transform, 0, 1, 2).AddComponent<ActivateAnimatorRunner>();
        GameObject hint = Kit.Trigger("CoinTriggerTextRunner", root.transform, 0, 1, 4.5f);
        hint.GetComponent<BoxCollider>().size = new Vector3(3, 2, 3);
        hint.AddComponent<CoinTriggerTextRunner>();
        Kit.Trigger("CoinRunner", hint.transform, id - 1, 0, 0).AddComponent<CoinRunner>();
        GameObject hazard = Kit.Trigger("BlockRunner", root.transform, 1 - id, 0.5f, 8);
        hazard.AddComponent<BlockRunner>();
        hazard.AddComponent<Animator>();
        return block;
    }

    static GameObject Heart(Transform parent)
    {
        GameObject heart = Kit.Trigger("HeartRunner", parent);
        heart.AddComponent<HeartRunner>();
        return heart;
    }

    static GameObject HourGlass(Transform parent)
    {
        GameObject hourGlass = Kit.Trigger("HourGlassRunner", parent);
        hourGlass.AddComponent<HourGlassRunner>();
        return hourGlass;
    }
}
