/*
 * A track block that awards a coin and asks the game manager for the next block when the player
 * enters its trigger. It rotates its Grounds child with horizontal drag, and shrinks itself away
 * once SelfDestroy is called.
 */
using UnityEngine;

public class BlocksTwist : BlocksAll
{		
	private float size = 1f;
	private Vector3 curSize = Vector3.zero;
	private bool isSelfDestroy;

	public GameObject Grounds;
	private float rotSpeed = 2f;

	#region implemented abstract members of BlocksAll

	public override void Start ()
	{		
		Collider = GetComponent<BoxCollider> ();
		animators = GetComponentsInChildren<Animator> ();
		if (isDefautBlocks) {
			size = 1f;
			curSize = new Vector3 (size, size, size);
		}
	}

	private void Update ()
	{
		if (isSelfDestroy) {
			// Size falls by one per second of scaled time, so a block of size 1 shrinks to nothing
			// in about a second and is destroyed on the first frame after size goes negative.
			if (size >= 0) {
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

	public override void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {			
			// Default blocks give no coin but still spawn the next block.
			if (!isDefautBlocks)
				GameManagerAll.instance.AddCoin ();
			GameManagerAll.instance.CreateNewBlock (spawnMap.transform.position, this);			
			// Disabling the trigger makes each block react to the player only once.
			Collider.enabled = false;
		}
	}

	public override void RotateToDrag ()
	{		
		// A Mouse X delta of 1 gives 2 degrees, converted to radians for this RotateAround
		// overload.
		float val = Input.GetAxis ("Mouse X") * rotSpeed * Mathf.Deg2Rad;
		Grounds.transform.RotateAround (Vector3.forward, val);
	}

	public override void ResetRotate ()
	{
		Grounds.transform.rotation = Quaternion.identity;
	}
	#endregion
}
