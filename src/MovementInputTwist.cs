/*
 * UI pointer callbacks. A release makes the player act, and dragging while the player is airborne
 * rotates the current block.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public class MovementInputTwist : MonoBehaviour
{
	GameObject player;

	public void PointerUp ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		if (player) {
			player.gameObject.GetComponent<ThirdPersonUserControlTwist> ().Action ();
		}
	}

	public void OnDrag ()
	{
		// player is only found in PointerUp, so drags before the first release do nothing.
		if (player!=null && !player.gameObject.GetComponent<ThirdPersonCharacterTwist>().m_IsGrounded) {			
			GameManagerAll.instance.currentBlock.RotateToDrag ();
		}
	}
}
