using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The Twist scene, built as its scene file would hold it: blocks ten units long end to end along
/// z, each a trigger over its length whose Grounds (turning about the z axis one unit up) hold
/// GroundTwist pieces: the floor piece (top at y 0, under the player's line) and pieces at the
/// side and on top, which fly in from five times their offset. A hazard under each block ends a
/// fall. The scene is saved as the first physics step leaves it: the player stands in the default
/// block, whose trigger has spawned the next block and made it GameManagerTwist's current block.
/// </summary>
public static class TwistScene
{
    public static void Build()
    {
        Kit.Common(typeof(AdManagerTwist));

        ScoreManagerTwist score = Kit.Obj<ScoreManagerTwist>("ScoreManagerTwist");
        Kit.Fill(score);

        GameManagerTwist game = Kit.Obj<GameManagerTwist>("GameManagerTwist");
        game.blockList = new List<BlocksAll> { Prefab("BlocksTwist1", 0), Prefab("BlocksTwist2", 1) };
        game.blockList1 = new List<BlocksAll> { Prefab("BlocksTwist3", 2) };
        game.blockList2 = new List<BlocksAll> { Prefab("BlocksTwist4", 1), Prefab("BlocksTwist5", 2) };
        game.blockList3 = new List<BlocksAll> { Prefab("BlocksTwist6", 3) };
        game.Item = new[] { Kit.Prefab(Kit.HeartAll()), Kit.Prefab(Kit.HourGlassAll()) };
        game.NewHighScore = Kit.Notice();
        game.NewGroundSound = new[] { Kit.Clip("NoteC"), Kit.Clip("NoteD"), Kit.Clip("NoteE"), Kit.Clip("NoteG") };
        Kit.Fill(game);
        game.completeAllLevel.text = "All levels complete";
        Kit.Obj<MovementInputTwist>("MovementInputTwist", Kit.Canvas);

        // The default block the player starts in (its trigger already used), and the next block.
        BlocksTwist start = Block("BlocksTwist", 0, 0);
        start.isDefautBlocks = true;
        start.GetComponent<BoxCollider>().enabled = false;
        game.currentBlock = start;
        BlocksTwist next = Block("BlocksTwist1", 10, 0);
        Kit.HeartAll(next.spawnItem.transform);
        Kit.HourGlassAll(next.spawnItem.transform).transform.localPosition = new Vector3(0, 0, 2);

        PlayerManagerAll lives = Kit.Obj<PlayerManagerAll>("PlayerManagerAll");
        Kit.Player(lives.transform, typeof(ThirdPersonUserControlTwist)).transform.position = start.spawnPoint.transform.position;
        lives.PlayerPrefab = Kit.Prefab(Kit.Player(null, typeof(ThirdPersonUserControlTwist)));
        Kit.Fill(lives);
        lives.deathText.text = "0";
    }

    static BlocksAll Prefab(string name, int layout)
    {
        return Kit.Prefab(Block(name, 0, layout).gameObject).GetComponent<BlocksAll>();
    }

    /// <summary>
    /// A block starting at z; layout turns its second half's floor away from the player's line by
    /// a quarter turn each, so the player has to jump and twist it back.
    /// </summary>
    static BlocksTwist Block(string name, float z, int layout)
    {
        GameObject root = Kit.Trigger(name, null, 0, 0, z);
        BoxCollider area = root.GetComponent<BoxCollider>();
        area.size = new Vector3(4, 4, 10);
        area.center = new Vector3(0, 1, 5);
        BlocksTwist block = root.AddComponent<BlocksTwist>();
        block.spawnPoint = Kit.Obj("spawnPoint", root.transform, 0, 0, 1);
        block.spawnItem = Kit.Obj("spawnItem", root.transform, 0, 0.5f, 6);
        block.spawnMap = Kit.Obj("spawnMap", root.transform, 0, 0, 10);
        block.Grounds = Kit.Obj("Grounds", root.transform, 0, 1, 0);
        Piece(block.Grounds.transform, 0, 2.5f);
        Piece(block.Grounds.transform, layout * 90, 7.5f);
        Piece(block.Grounds.transform, 180, 2.5f);
        GameObject hazard = Kit.Trigger("Block", root.transform, 0, -4, 5);
        hazard.GetComponent<BoxCollider>().size = new Vector3(20, 1, 10);
        hazard.AddComponent<BlockAll>();
        return block;
    }

    /// <summary>
    /// A ground piece half a block long, the given angle round from the floor.
    /// </summary>
    static void Piece(Transform grounds, float angle, float z)
    {
        Quaternion turn = Quaternion.Euler(0, 0, angle);
        Vector3 at = turn * new Vector3(0, -1, 0);
        GameObject piece = Kit.Ground("GroundTwist", grounds, at.x, at.y, z, 2, 5);
        piece.transform.localRotation = turn;
        piece.AddComponent<GroundTwist>();
    }
}
