/*
 * Twist input driver: once the run has begun, every tap requests a jump, passed to
 * ThirdPersonCharacterTwist.Move on the next physics step.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	[RequireComponent(typeof (ThirdPersonCharacterTwist))]
	public class ThirdPersonUserControlTwist : ThirdPersonUserControlAll
	{
		[HideInInspector]
		public int caseAction = 1;

		[HideInInspector]
		public bool m_Slide;

		private ThirdPersonCharacterTwist m_CharacterSpeed;			


		/// <summary>
		/// The base Start is not called, so movement goes through m_CharacterSpeed rather than
		/// m_Character.
		/// </summary>
		public override void Start ()
		{
			m_CharacterSpeed = GetComponent<ThirdPersonCharacterTwist> ();
		}
	
		public void Action(){
			if (!isbegin) {
				GameManagerAll.instance.ToggleOffTaptoBegin ();
				return;
			}
			GameManagerAll.instance.PlayTapSound ();		

			// Unlike the base Jump, there is no height limit on this request.
			m_Jump = true;
		}

		public void SlideEnd(){
			m_Slide = false;
		}

		public override void FixedUpdate ()
		{			
			m_Move = Vector3.forward;

			if (isbegin) {
				m_CharacterSpeed.Move (m_Move, m_Jump);
			}		
			m_Jump = false;
		}
	}
}
