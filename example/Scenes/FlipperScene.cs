using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The Flipper scene, built as its scene file would hold it: blocks stacked four units apart up y,
/// each with its ground (top at the block's y, layer 9), a landing BlocksTrigger (layer 9), a
/// CollisionCheck over the landing spot and a hazard (layer 9) that its animation sweeps through
/// that spot. The player (layer 8) stands on the default block. The scene is saved as the first
/// physics step leaves it: the player's landing on the default block has already spawned the next
/// block, which GameManagerFlipper.nextBlocks holds, so the first tap can begin.
/// </summary>
public static class FlipperScene
{
    public static void Build()
    {
        Kit.Common(typeof(AdsManagerFlipper));

        GameObject rig = Kit.Obj("CamRig", null, 0, 4, -4);
        GameObject.FindGameObjectWithTag("MainCamera").transform.SetParent(rig.transform, true);
        Kit.Obj<StarFieldFollowCam>("StarFieldFollowCam", null, 0, 4, 30).CamRig = rig;

        Kit.Obj<SpeedManagerFlipper>("SpeedManagerFlipper");

        ScoreManagerFlipper score = Kit.Obj<ScoreManagerFlipper>("ScoreManagerFlipper");
        Kit.Fill(score);

        GameManagerFlipper game = Kit.Obj<GameManagerFlipper>("GameManagerFlipper");
        game.Camrig = rig;
        game.blockList = new List<BlocksAll> { Prefab("BlocksFlipper1", 2), Prefab("BlocksFlipper2", -2) };
        game.blockList1 = new List<BlocksAll>();
        game.Item = new[] { Kit.Prefab(Kit.HeartAll()), Kit.Prefab(Kit.HourGlassAll()) };
        game.NewHighScore = Kit.Notice();
        Kit.Fill(game);
        game.completeAllLevel.text = "All levels complete";
        Kit.Obj<MovementInputAll>("MovementInputAll", Kit.Canvas);

        // The default block the player starts on, and the block its landing spawned above it.
        BlocksFlipper start = Block("BlocksFlipper", 0, 0);
        start.isDefautBlocks = true;
        Kit.HourGlassAll(start.spawnItem.transform);
        BlocksFlipper next = Block("BlocksFlipper1", 4, 2);
        Kit.HeartAll(next.spawnItem.transform);
        game.nextBlocks = next;

        PlayerManagerFlipper lives = Kit.Obj<PlayerManagerFlipper>("PlayerManagerFlipper");
        Player(lives.transform);
        lives.PlayerPrefab = Kit.Prefab(Player(null));
        Kit.Fill(lives);
        lives.deathText.text = "0";
    }

    static BlocksAll Prefab(string name, float hazardX)
    {
        return Kit.Prefab(Block(name, 0, hazardX).gameObject).GetComponent<BlocksAll>();
    }

    /// <summary>
    /// A block at height y; its hazard (last, so `touch Block` finds the newest block's) sits
    /// hazardX to the side of the landing spot, or is left out when hazardX is 0.
    /// </summary>
    static BlocksFlipper Block(string name, float y, float hazardX)
    {
        GameObject root = Kit.Obj(name, null, 0, y, 0);
        root.AddComponent<Animator>();
        BlocksFlipper block = root.AddComponent<BlocksFlipper>();
        block.spawnPoint = Kit.Obj("spawnPoint", root.transform);
        block.spawnItem = Kit.Obj("spawnItem", root.transform, 0, 1.5f, 1.5f);
        block.spawnMap = Kit.Obj("spawnMap", root.transform, 0, 4, 0);
        block.Ground = Kit.Ground("Ground", root.transform, 0, 0, 0, 3, 4);
        block.Ground.layer = 9;
        GameObject landing = Kit.Trigger("BlocksTrigger", root.transform, 0, 0.5f, 0);
        landing.layer = 9;
        landing.AddComponent<BlocksTrigger>();
        block.CollisionCheck = Kit.Trigger("CollisionCheck", root.transform, 0, 1, 0);
        block.CollisionCheck.AddComponent<CollisionCheckerFlipper>();
        block.ThingsToDestroy = new List<GameObject>();
        if (hazardX != 0)
        {
            GameObject hazard = Kit.Trigger("Block", root.transform, hazardX, 1, 0);
            hazard.layer = 9;
            hazard.AddComponent<BlockAll>();
            block.ThingsToDestroy.Add(hazard);
        }
        return block;
    }

    static GameObject Player(Transform parent)
    {
        GameObject player = Kit.Player(parent, typeof(ThirdPersonUserControlFlipper));
        player.layer = 8;
        Kit.Fill(player.AddComponent<PlayerControllerFlipper>());
        return player;
    }
}
