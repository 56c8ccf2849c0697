/*
 * Marks an item spawn point in the Scene view with a wire sphere of radius 0.6.
 */
using UnityEngine;

public class SpawnItemJump : MonoBehaviour {

	void OnDrawGizmos()
	{
		//Gizmos Item
		Gizmos.DrawWireSphere (transform.position, 0.6f);
	}



}
