/*
 * A Jump-mode block that grows in when spawned and shrinks away after SelfDestroy. On first player
 * contact it awards a coin if it is not a default block, asks for the next block at spawnMap and
 * disables its trigger.
 */
using UnityEngine;

public class BlocksJump : BlocksAll {

	private float size;
	private bool isSelfDestroy;
	private Vector3 curSize = Vector3.zero;

	public override void Start ()
	{
		Collider = GetComponent<BoxCollider> ();
		//Animatorで
		animators = GetComponentsInChildren<Animator> ();
		if (isDefautBlocks) {
			size = 1f;
			curSize = new Vector3 (size,size,size);
		}
	}

	void Update ()
	{
		// Non-default blocks start at size 0 and reach full scale after about one second of
		// deltaTime.
		if (size <= 1f && !isSelfDestroy)
		{
			size += Time.deltaTime;
			curSize = new Vector3 (size, size, size);
			transform.localScale = curSize;
		}

		if (isSelfDestroy) {
			if (size >= 0f) {
				size -= Time.deltaTime;
				curSize = new Vector3 (size, size, size);
				transform.localScale = curSize;
			} else {
				Destroy (gameObject);
			}
		}
	}

	public override void SelfDestroy ()
	{
		isSelfDestroy = true;
	}

	public override void StopAllAnimatorInChildern ()
	{
	}

	//Trigger
	public override void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player")
		{
			//Coin
			if (!isDefautBlocks)
			{
				GameManagerAll.instance.AddCoin ();
			}
			//Block
			GameManagerAll.instance.CreateNewBlock (spawnMap.transform.position,this);
			//Sound
			GameManagerAll.instance.PlayCheckPointSound ();

			//Collider off
			Collider.enabled = false;
		}
	}


}
