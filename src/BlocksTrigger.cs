/*
 * On the first player contact, by collision or by trigger, this asks the parent BlocksAll to spawn
 * a new block and stop its child animators. isCollidedPlayer keeps that to a single time.
 */
using UnityEngine;

public class BlocksTrigger : MonoBehaviour
{
    private BoxCollider Collider;
    private BlocksAll parentBlocks;

    private bool isCollidedPlayer;

    void Start ()
    {
        Collider = GetComponent<BoxCollider>();
        parentBlocks = GetComponentInParent<BlocksAll>();
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player" && !isCollidedPlayer)
        {
            parentBlocks.NewBlock();
            parentBlocks.StopAllAnimatorInChildern();
            isCollidedPlayer = true;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player" && !isCollidedPlayer)
        {
            parentBlocks.NewBlock();
            parentBlocks.StopAllAnimatorInChildern();
            isCollidedPlayer = true;
            // Only the trigger path turns off the box collider.
            Collider.enabled = false;
        }
    }
}
