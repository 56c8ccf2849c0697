/*
 * Sets up one flipper-game block and dismantles it on request. Start caches the collider and
 * animators, runs the animator at the speed manager's maxSpeed but keeps it disabled until the
 * game begins, and tints the ground with ColorManagerAll's next colour. After SelfDestroy sets a
 * flag, Update shrinks the listed objects every frame until they are gone.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlocksFlipper : BlocksAll {
	public GameObject CollisionCheck;
	public GameObject Ground;
	public List <GameObject> ThingsToDestroy;

	private bool isSelfDestroy;
	public override void Start () 
	{
		Collider = GetComponent<BoxCollider>();

		animators = GetComponentsInChildren<Animator> ();
		ani = GetComponent<Animator> ();

		if(ani)
		{
			ani.speed = SpeedManagerFlipper.instance.maxSpeed;
			//Pause the animation at start
			if(!GameManagerAll.instance.isBegin)
			{
				ani.enabled = false;
			}
		}
		Ground.GetComponent<Renderer> ().material.color = ColorManagerAll.instance.GetColor ();
	}

	void Update()
	{
		if(ThingsToDestroy.Count > 0 && isSelfDestroy)
		{
			//Destroy the block using scale down
			for(int i = 0; i < ThingsToDestroy.Count; i++)
			{
				// Each frame takes 0.1 off every axis, so an object at scale 1 reaches zero after
				// about ten frames.
				ThingsToDestroy[i].gameObject.transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);

				if(ThingsToDestroy[i].gameObject.transform.lossyScale.x <= 0)
				{
					Destroy(ThingsToDestroy[i].gameObject);
					ThingsToDestroy.RemoveAt(i);
				}
			}
		}
	}
	
	public override void SelfDestroy()
	{
		isSelfDestroy = true;
	}

	public override bool isFlipPossible()
	{
		if(CollisionCheck.GetComponent<CollisionCheckerFlipper> ().isFlipPossible)
		{
			return true;
		}
		return false;
	}

	public override void NewBlock()
	{
		//Calling GM to creat a new block
		GameManagerAll.instance.CreateNewBlock(spawnMap.transform.position, this);
		
		GameManagerAll.instance.AddCoin();
	}

	public override void DestroyCollisionChecker()
	{
		Destroy(CollisionCheck.gameObject);
	}
}
