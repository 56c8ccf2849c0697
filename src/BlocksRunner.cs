/*
 * Handles one track block. When the player enters its box trigger, it asks the game manager for a
 * new block at the spawnMap position and plays the checkpoint sound. It then turns off its own
 * trigger. Child animators are gathered in Start and kept stopped until ActivateAnimatorInChildren
 * turns them on.
 */
using UnityEngine;

public class BlocksRunner : MonoBehaviour
{
    public int ID;
    public GameObject spawnPoint;
    public GameObject spawnMap;
    public ItemSpawnRunner[] spawnItem;

    private BoxCollider Collider;

    private Animator[] animators;

    private void Awake()
    {
        spawnItem = GetComponentsInChildren<ItemSpawnRunner>();
    }
    // Start is called before the first frame update
    void Start()
    {
        Collider = GetComponent<BoxCollider>();
        animators = GetComponentsInChildren<Animator>();
        StopAllAnimatorInChildern();
    }

    public void ActivateAnimatorInChildren()
    {
        foreach (Animator animator in animators)
        {
            animator.enabled = true;
        }
    }
    public void StopAllAnimatorInChildern()
    {
        foreach (Animator animator in animators)
        {
            animator.enabled = false;
        }
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            GameManagerRunner.instance.CreateNewBlock(spawnMap.transform.position,this);
            GameManagerRunner.instance.PlayCheckPointSound();
            // Disabling the box collider stops this block from triggering again.
            Collider.enabled = false;
        }
    }
}
