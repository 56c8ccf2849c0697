using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The Classic scene, built as its scene file would hold it: sections ten units long along z, each
/// with a floor of ground cubes (top at y 0), walls at both ends, hazards and a respawn point where
/// the player and the section's item stand.
/// </summary>
public static class ClassicScene
{
    public static void Build()
    {
        Kit.Common(typeof(AdsManagerClassic));

        // Two cameras: the Main Camera and a second view that starts off.
        GameObject cam1 = Camera.main.gameObject;
        GameObject cam2 = Kit.Obj("Cam2", null, 0, 8, -6);
        cam2.tag = "MainCamera";
        cam2.AddComponent<Camera>();
        cam2.AddComponent<MotionBlur>().enabled = false;
        cam2.SetActive(false);
        SwitchCam switchCam = Kit.Obj<SwitchCam>("SwitchCam");
        switchCam.Cam1 = cam1;
        switchCam.Cam2 = cam2;

        ScoreManager score = Kit.Obj<ScoreManager>("ScoreManager");
        Kit.Fill(score);

        GameManger game = Kit.Obj<GameManger>("GameManger");
        game.blocksList = new List<Blocks> { Prefab("Blocks1", 1), Prefab("Blocks2", 2), Prefab("Blocks3", 3) };
        game.blocksList1 = new List<Blocks> { Prefab("Blocks4", 4), Prefab("Blocks5", 5) };
        game.Item = new[]
        {
            Kit.Prefab(Item("ItemCoin", null, false, false)),
            Kit.Prefab(Item("ItemHeart", null, true, false)),
            Kit.Prefab(Item("ItemHourGlass", null, false, true))
        };
        Kit.Fill(game);
        game.collectAllCoins.text = "Collect all the coins";
        game.completeAllLevel.text = "All levels complete";

        // The starting section, with an item that holds a coin, a heart and an hourglass.
        Blocks start = Section("Blocks", 0);
        Item("Item", start.transform, true, true).transform.position = start.respawnNItem.transform.position;
        game.currentBlock = start;

        PlayerManager lives = Kit.Obj<PlayerManager>("PlayerManager");
        Vector3 at = start.respawnNItem.transform.position;
        Kit.Player(lives.transform, null, at.x, at.y, at.z);
        lives.PlayerPrefab = Kit.Prefab(Kit.Player(null, null));
        Kit.Fill(lives);
        lives.deathText.text = "0";
    }

    static Blocks Prefab(string name, int layout)
    {
        return Kit.Prefab(Section(name, layout).gameObject).GetComponent<Blocks>();
    }

    /// <summary>
    /// A section: a trigger over its whole length, the ground (a jump cube second), the bottom wall
    /// sunk at its start, the top wall standing at its end, and hazards placed by layout.
    /// </summary>
    static Blocks Section(string name, int layout)
    {
        GameObject root = Kit.Trigger(name, null);
        BoxCollider area = root.GetComponent<BoxCollider>();
        area.size = new Vector3(3, 4, 10);
        area.center = new Vector3(0, 2, 5);
        root.AddComponent<Animator>();
        Blocks blocks = root.AddComponent<Blocks>();

        blocks.ground = Kit.Obj("ground", root.transform);
        for (int i = 0; i < 4; i++)
        {
            GameObject cube = Kit.Ground(i == 1 ? "GroundCubeJump" : "GroundCube", blocks.ground.transform, 0, 0, 1.25f + 2.5f * i, 3, 2.5f);
            if (i == 1)
            {
                cube.AddComponent<GroundCubeJump>();
            }
            else
            {
                cube.AddComponent<GroundCube>();
            }
        }
        blocks.botWall = Wall("botWall", root.transform, -1, 0);
        blocks.topWall = Wall("topWall", root.transform, 1, 10);
        blocks.spawnMap = Kit.Obj("spawnMap", root.transform, 0, 0, 10);
        blocks.respawnNItem = Kit.Obj("respawnNItem", root.transform, 0, 0, 2);

        for (int i = 0; i <= layout % 3; i++)
        {
            Kit.Trigger("Block", root.transform, i - 1, 0.5f, 5 + 1.5f * i).AddComponent<Block>();
        }
        return blocks;
    }

    static GameObject Wall(string name, Transform parent, float y, float z)
    {
        GameObject wall = Kit.Obj(name, parent, 0, y, z);
        wall.AddComponent<BoxCollider>().size = new Vector3(3, 2, 0.2f);
        return wall;
    }

    /// <summary>
    /// An item: a coin, with a heart and an hourglass beside it when asked.
    /// </summary>
    static GameObject Item(string name, Transform parent, bool heart, bool hourGlass)
    {
        GameObject root = Kit.Obj(name, parent);
        Kit.Trigger("Coin", root.transform, 0, 0.5f, 0).AddComponent<Coin>();
        if (heart)
        {
            Kit.Trigger("Heart", root.transform, -1, 0.5f, 0).AddComponent<Heart>();
        }
        if (hourGlass)
        {
            Kit.Trigger("HourGlass", root.transform, 1, 0.5f, 0).AddComponent<HourGlass>();
        }
        return root;
    }
}
