/*
 * Drives one map segment. The first time the player stays in its trigger, it becomes GameManger's
 * current block, its bottom wall is raised to y 0, and every other segment in the scene is sunk
 * and destroyed two seconds later. While the player is inside, the collect-all-coins text is
 * shown, and it is hidden on exit. A freshly spawned segment runs NewBlockEffect and
 * lowerBlocksEffect: its ground cubes rise into place, its Block children drop in, and its
 * animator starts after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Blocks : MonoBehaviour
{
    public GameObject spawnMap;
    public GameObject respawnNItem;
    public GameObject botWall;
    public GameObject topWall;
    public GameObject ground;
    Animator animator;

    bool isTriggerd;
    private void Awake()
    {
        // The Animator is optional, and when present it stays off until PlayBlocksAnim enables it.
        if (GetComponent<Animator>())
        {
            animator = GetComponent<Animator>();
            animator.enabled = false;
        }

    }
    private void OnTriggerStay(Collider col)
    {
        if(col.tag == "Player")
        {
            GameManger.instance.collectAllCoins.gameObject.SetActive(true); 
        }
        // OnTriggerStay fires every physics step, so this flag limits the takeover to the first
        // step, while the coin text above is still set on every step.
        if(isTriggerd)
        {
            return;
        }
        if (col.tag == "Player")
        {

            //每次球球一进来就把底下的板子升起来
            botWall.transform.position = new Vector3(botWall.transform.position.x, 0, botWall.transform.position.z);

            GameManger.instance.currentBlock = this;

            Blocks[] blocksInScene = FindObjectsOfType<Blocks>();

            foreach (Blocks b in blocksInScene)
            {

                if (b != this)
                {
                    b.OldBlockEffect(b);
                }
            }

            isTriggerd = true;


        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            GameManger.instance.collectAllCoins.gameObject.SetActive(false);
        }
    }

    //板子下降
    public void lowerBlocksEffect()
    {
        Block[] blocks = GetComponentsInChildren<Block>();
        foreach (Block b in blocks)
        {
            b.BlockDown();
        }
        StartCoroutine("PlayBlocksAnim");
    }

    //携程做时停
    IEnumerator PlayBlocksAnim()
    {
        yield return new WaitForSeconds(1.5f);
        if (animator != null)
        {
            animator.enabled = true;
        }
        print("Play Anim");

    }

    public void lowerTopWall()
    {
        // The y value is minus half the collider's local height, e.g. a size.y of 4 places the
        // wall at y -2.
        topWall.transform.position = new Vector3(topWall.transform.position.x,
                                                -(topWall.gameObject.GetComponent<BoxCollider>().size.y / 2), topWall.transform.position.z);
    }

    public void NewBlockEffect()
    {
        GroundCube[] gCs = ground.gameObject.GetComponentsInChildren<GroundCube>();

        foreach (GroundCube gC in gCs)
        {
            gC.GroundUp();
        }
    }

    void OldBlockEffect(Blocks b)
    {
        GroundCube[] gCs = b.gameObject.GetComponentsInChildren<GroundCube>();
        foreach (GroundCube gC in gCs)
        {
            gC.GroundDown();
        }

        Block[] blocks = b.gameObject.GetComponentsInChildren<Block>();
        foreach (Block block in blocks)
        {
            block.BlockUp();
        }

        StartCoroutine(WaitToDestroy(b));
    }

    IEnumerator WaitToDestroy(Blocks b)
    {
        yield return new WaitForSeconds(2);
        Destroy(b.gameObject);
    }
}
