/*
 * On touching the player, spawns the floating hourglass effect here and removes itself.
 */
using UnityEngine;

public class HourGlass : MonoBehaviour
{
	private void OnTriggerEnter(Collider col)
	{
		//if collided with player
		if (col.tag == "Player")
		{
			GameManger.instance.CreatFloatHour(transform.position);
			Destroy(gameObject);
		}
	}
}
