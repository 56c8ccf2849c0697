/*
 * UI pointer-up handler that makes the Player-tagged object jump, and does nothing while no player
 * exists.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Characters.ThirdPerson;

public class MovementInputAll : MonoBehaviour {

	//Jump
	public void PointerUp()
	{	
		GameObject Player = GameObject.FindGameObjectWithTag ("Player");
		if (Player)
		{
			Player.gameObject.GetComponent<ThirdPersonUserControlAll> ().Jump ();
		}
	}

}
