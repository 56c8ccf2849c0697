/*
 * Base input driver: each physics step moves the character forward, and it clears the jump flag
 * afterward so a request lasts one step.
 */
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	[RequireComponent(typeof (ThirdPersonCharacterAll))]
	public class ThirdPersonUserControlAll : MonoBehaviour
	{
		[HideInInspector]
		public ThirdPersonCharacterAll m_Character;

		[HideInInspector]
		public Vector3 m_CamForward;

		[HideInInspector]
		public Vector3 m_Move;

		[HideInInspector]
		public bool m_Jump;

		[HideInInspector]
		public bool isbegin;


		public virtual void Start ()
		{
			m_Character = GetComponent<ThirdPersonCharacterAll> ();
		}

		public virtual void Jump(){
			// Before the run begins, a tap only dismisses the tap-to-begin screen.
			if (!isbegin) {
				GameManagerAll.instance.ToggleOffTaptoBegin ();
				return;
			}
			// Jump requests are ignored above a height of 7.
			if (transform.position.y <= 7f) {
				m_Jump = true;
			}
		}

		public virtual void FixedUpdate ()
		{
			m_Move = Vector3.forward;

			// Nothing moves until the run begins, but the jump flag is still cleared.
			if (isbegin) {
				m_Character.Move (m_Move, m_Jump);
			}
			m_Jump = false;
		}
	}
}
