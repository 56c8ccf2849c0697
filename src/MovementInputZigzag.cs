/*
 * Called on pointer release: it finds the object tagged Player and runs its zigzag control Action,
 * and does nothing if no such object exists.
 */
using UnityEngine;

public class MovementInputZigzag : MonoBehaviour
{
	public void PointerUp()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player)
		{
			player.gameObject.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControlZigzag>().Action();
		}
	}
}
