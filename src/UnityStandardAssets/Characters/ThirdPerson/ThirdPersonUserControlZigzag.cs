/*
 * Turns taps into zigzag steering. The first Action, while isbegin is false, calls
 * ToggleOffTaptoBegin; later taps turn the character 90 degrees one way and then back, while
 * FixedUpdate keeps it running forward.
 */
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	[RequireComponent(typeof(ThirdPersonCharacterZigzag))]
	public class ThirdPersonUserControlZigzag : ThirdPersonUserControlAll
	{
		[HideInInspector]
		public bool m_Slide;
		private ThirdPersonCharacterZigzag m_CharacterSpeed;
		[HideInInspector]
		public int caseAction = 1;


		public override void Start()
		{
			m_CharacterSpeed = GetComponent<ThirdPersonCharacterZigzag>();
		}

		public void Action()
		{
			if (!isbegin)
			{
				GameManagerAll.instance.ToggleOffTaptoBegin();
			}
			else
			{
				GameManagerAll.instance.PlayTapSound();
				// caseAction alternates between 1 and 2, so the heading swings between the
				// starting direction and 90 degrees left of it.
				switch (caseAction)
				{
					case 1:
						transform.Rotate(0, -90, 0);
						caseAction = 2;
						break;
					case 2:
						transform.Rotate(0, 90, 0);
						caseAction = 1;
						break;
				}
			}
		}





		public void SlideEnd()
		{
			m_Slide = false;
		}


		// Fixed update is called in sync with physics
		public override void FixedUpdate()
		{
			m_Move = Vector3.forward;

			if (isbegin)
			{
				m_CharacterSpeed.MoveSpeed(m_Move, m_Jump, m_Slide);
			}
			// Cleared every physics step so that a jump request acts only once.
			m_Jump = false;
		}

	}
}
