/*
 * Handles death and reward respawn for this mode, using PlayerManagerAll's fields for lives,
 * deaths and the player prefab.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class PlayerManagerFlipper : PlayerManagerAll
{
    override public void PlayerDie()
    {
        // The camera rig moves on every call, even when the player is already dead.
        GameManagerAll.instance.CamRigMove();

        player = GameObject.FindGameObjectWithTag("Player");

        // isDie makes each death count only once, until Reward respawns the player.
        if (isDie == false)
        {
            isDie = true;
            ScoreManagerAll.instance.curDeaths++;
            deathText.text = ScoreManagerAll.instance.curDeaths.ToString();
            GameManagerAll.instance.PlayDestroySound();
            // The effect is placed before the player object is destroyed, while its position can
            // still be read.
            DestroyParticleEffect(player.transform.position);
            Destroy(player);
            StartCoroutine("Respawn");
            GameManagerAll.instance.ToggleText(false);
            GameManagerAll.instance.ToggleOffTut();
            GameManagerAll.instance.ReduceSpeed();
        }

        
    }

    override public void Reward()
    {
        GameObject p = GameObject.FindGameObjectWithTag("Player");

        if(p == null)
        {
            // A new player spawns at the current block's spawn point only if no player exists.
            GameObject Player = Instantiate(PlayerPrefab, GameManagerAll.instance.currentBlock.spawnPoint.transform.position, Quaternion.identity);
            Player.transform.parent = gameObject.transform;
            isDie = false;
        }

        GameManagerAll.instance.ToggleOnTaptoBegin();
        GameManagerAll.instance.curTimeWraith = GameManagerAll.instance.curTimeWraith;
        GameManagerAll.instance.UpdateTimeWraithUI();
        // Lives are reset to 15.
        ScoreManagerAll.instance.curLives = 15;
        UpdateLivesUI();
        fiveMoreLives.gameObject.SetActive(false);
        isReward = true;
        isRewradedAlready = true;
        rewardtime = 5;
    }

}
