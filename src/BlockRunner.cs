/*
 * Any Player-tagged collider entering this trigger makes the player die.
 */
using UnityEngine;

public class BlockRunner : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            PlayerManagerRunner.instance.PlayerDie();
        }

    }
}
