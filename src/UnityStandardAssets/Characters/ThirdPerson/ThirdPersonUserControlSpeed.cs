/*
 * Input driver that maps one tap to an action chosen by caseAction and moves the character through
 * its MoveSpeed, passing both jump and slide.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	[RequireComponent(typeof (ThirdPersonCharacterZigzag))]
	public class ThirdPersonUserControlSpeed : ThirdPersonUserControlAll
	{
		[HideInInspector]
		public int caseAction = 1;

		[HideInInspector]
		public bool m_Slide;

		private ThirdPersonCharacterZigzag m_CharacterSpeed;			


		/// <summary>
		/// The base Start is not called, so m_Character stays unset and movement goes through
		/// m_CharacterSpeed.
		/// </summary>
		public override void Start ()
		{
			m_CharacterSpeed = GetComponent<ThirdPersonCharacterZigzag> ();
		}
	
		public void Action(){
			if (!isbegin) { 
				GameManagerAll.instance.ToggleOffTaptoBegin ();
				return;
			}
			GameManagerAll.instance.PlayTapSound ();

			// 1 turns right 90 degrees, 2 turns left, 3 jumps and 4 slides. Any other value only
			// plays the tap sound.
			switch (caseAction) {
			case 1:				
				transform.Rotate (0, 90, 0);
				break;
			case 2:				
				transform.Rotate (0, -90, 0);
				break;
			case 3:
				m_Jump = true;
				break;
			case 4:
				// Unlike m_Jump, the slide flag is not cleared each step; it stays set until
				// SlideEnd runs.
				m_Slide = true;				
				break;
			}				
		}

		public void SlideEnd(){
			m_Slide = false;
		}

		public override void FixedUpdate ()
		{			
			m_Move = Vector3.forward;

			if (isbegin) {
				m_CharacterSpeed.MoveSpeed (m_Move, m_Jump, m_Slide);
			}		
			m_Jump = false;
		}
	}
}
