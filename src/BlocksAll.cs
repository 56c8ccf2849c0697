/*
 * Base for a map segment that caches its BoxCollider and child Animators in Start and keeps those
 * animators off until ActivateAnimatorInChildren is called. When the player enters, it asks
 * GameManagerAll to build the next segment at spawnMap and plays a checkpoint sound. The remaining
 * virtual methods are empty or return true, so subclasses can override them.
 */
using UnityEngine;

public class BlocksAll : MonoBehaviour
{
    public int ID;
    public GameObject spawnPoint;
    public GameObject spawnMap;
    public GameObject spawnItem;
    [HideInInspector] public BoxCollider Collider;
    [HideInInspector] public Animator[] animators;
    [HideInInspector] public Animator ani;
    public bool isDefautBlocks;

    public virtual void Start()
    {
        Collider = GetComponent<BoxCollider>();
        // The array must be filled before StopAllAnimatorInChildern or ActivateAnimatorInChildren
        // walks it, so neither should run before Start.
        animators = GetComponentsInChildren<Animator>();
        StopAllAnimatorInChildern();
    }

    public void ActivateAnimatorInChildren()
    {
        foreach (Animator anim in animators)
        {
            anim.enabled = true;
        }
    }


    public virtual void StopAllAnimatorInChildern()
    {
        foreach (Animator anim in animators)
        {
            anim.enabled = false;
        }
    }

    public virtual void SelfDestroy()
    {
        Destroy(gameObject);
    }

    public virtual void OnTriggerEnter(Collider col)
    {

        if (col.tag == "Player")
        {
            GameManagerAll.instance.CreateNewBlock(spawnMap.transform.position, this);
            GameManagerAll.instance.PlayCheckPointSound();
            // Turning off the collider makes each segment request only one new block.
            Collider.enabled = false;
        }
    }

    public virtual void NewBlock()
    {

    }

    public virtual void DoneAnimation()
    {

    }

    public virtual void DestroyCollisionChecker()

    {

    }

    public virtual bool isFlipPossible()
    {

        return true;
    }

    public virtual void RotateToDrag()
    {
    }

    public virtual void ResetRotate()
    {
    }
}
