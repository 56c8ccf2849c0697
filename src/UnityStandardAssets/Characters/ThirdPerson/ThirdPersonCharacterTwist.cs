/*
 * Character variant with frozen rigidbody rotation whose jump sets velocity directly. It keeps x
 * velocity, sets y to m_JumpPower and replaces z with m_JumpForwardPower.
 */
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	[RequireComponent(typeof(Rigidbody))]
	[RequireComponent(typeof(CapsuleCollider))]
	[RequireComponent(typeof(Animator))]
	public class ThirdPersonCharacterTwist : ThirdPersonCharacterAll
	{					
		public override void Constrain ()
		{
			m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		}

		public override void HandleGroundedMovement (bool jump)
		{			
			if (jump) {
				// Jumping only from the base layer's Grounded state stops a second jump in midair.
				if (m_Animator.GetCurrentAnimatorStateInfo (0).IsName ("Grounded")) {					
					m_Rigidbody.velocity = new Vector3 (m_Rigidbody.velocity.x, m_JumpPower, m_JumpForwardPower);
					m_IsGrounded = false;
					m_Animator.applyRootMotion = false;
					// Ground detection and root motion are switched off for takeoff.
					m_GroundCheckDistance = 0.1f;
					PlayJumpSound ();
				}
			}
		}
	}
}
