using UnityEngine;

public class SpawnItemJump : MonoBehaviour {

	public SpawnItemJump()
	{
	}


	void OnDrawGizmos()
	{
		//Gizmos Item
		Gizmos.DrawWireSphere (transform.position, 0.6f);
	}



}
