using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	[RequireComponent(typeof(Rigidbody))]
	[RequireComponent(typeof(CapsuleCollider))]
	[RequireComponent(typeof(Animator))]
	public class ThirdPersonCharacterZigzag : ThirdPersonCharacterAll
	{
		bool m_Slide;


		/// <summary>
		/// Physics may not rotate the body. Heading changes only through transform.Rotate in the
		/// user control.
		/// </summary>
		public override void Constrain()
		{
			m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		}

		/// <summary>
		/// The ground check must come before the projection, because it sets the ground normal used
		/// there.
		/// </summary>
		public void MoveSpeed(Vector3 move, bool jump, bool slide)
		{

			if (move.magnitude > 1f)
			{
				move.Normalize();
			}
			move = transform.InverseTransformDirection(move);
			CheckGroundStatus();
			move = Vector3.ProjectOnPlane(move, m_GroundNormal);
			// Forward is fixed at 1, so the runner always runs whatever move holds.
			m_ForwardAmount = 1;

			ScaleCapsuleForSlide(slide);
			HandleGroundedMovement(jump);
			if (!m_IsGrounded)
			{
				HandleAirborneMovement();
			}
			UpdateAnimator(move);
		}

		public override void HandleGroundedMovement(bool jump)
		{
			// check whether conditions are right to allow a jump:
			if (jump)
			{
				// jump!
				if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Grounded"))
				{
					m_Rigidbody.velocity = new Vector3(m_Rigidbody.velocity.x, m_JumpPower, m_Rigidbody.velocity.z);
					m_IsGrounded = false;
					m_Animator.applyRootMotion = false;
					// A short check distance keeps the downward ray from finding ground while the
					// body rises.
					m_GroundCheckDistance = 0.1f;
					PlayJumpSound();
				}
			}
		}

		/// <summary>
		/// The m_Slide guard stops the capsule shrinking again each physics step; without it a
		/// height of 2 would become 0.5, then 0.125. Releasing slide or leaving the ground restores
		/// the stored height and center.
		/// </summary>
		void ScaleCapsuleForSlide(bool slide)
		{
			if (m_IsGrounded && slide)
			{
				if (m_Slide)
				{
					return;
				}
				// Height and center shrink by the same factor, so a capsule whose bottom sat at
				// the origin keeps it there. Height 1.6 with center y 0.8 becomes 0.4 and 0.2.
				m_Capsule.height = m_Capsule.height / 4f;
				m_Capsule.center = m_Capsule.center / 4f;
				m_Slide = true;
				m_Animator.applyRootMotion = false;
				PlaySlideSound();
			}
			else
			{
				m_Capsule.height = m_CapsuleHeight;
				m_Capsule.center = m_CapsuleCenter;
				m_Slide = false;
			}
		}

		public override void UpdateAnimator(Vector3 move)
		{
			// update the animator parameters
			m_Animator.SetFloat("Forward", m_ForwardAmount, 0.1f, Time.deltaTime);
			m_Animator.SetFloat("Turn", m_TurnAmount, 0.1f, Time.deltaTime);
			m_Animator.SetBool("OnGround", m_IsGrounded);
			m_Animator.SetBool("Slide", m_Slide);
			if (!m_IsGrounded)
			{
				m_Animator.SetFloat("Jump", m_Rigidbody.velocity.y);
			}

			// calculate which leg is behind, so as to leave that leg trailing in the jump animation
			// (This code is reliant on the specific run cycle offset in our animations,
			// and assumes one leg passes the other at the normalized clip times of 0.0 and 0.5)
			float runCycle =
				Mathf.Repeat(
					m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime + m_RunCycleLegOffset, 1);
			float jumpLeg = (runCycle < 0.5f ? 1 : -1) * m_ForwardAmount;
			if (m_IsGrounded)
			{
				m_Animator.SetFloat("JumpLeg", jumpLeg);
			}

			// the anim speed multiplier allows the overall speed of walking/running to be tweaked in the inspector,
			// which affects the movement speed because of the root motion.
			if (m_IsGrounded && move.magnitude > 0)
			{
				m_Animator.speed = m_AnimSpeedMultiplier;
			}
			else
			{
				// don't use that while airborne
				m_Animator.speed = 1;
			}
		}

		public override void CheckGroundStatus()
		{
			RaycastHit hitInfo;
			// 0.1f is a small offset to start the ray from inside the character
			// it is also good to note that the transform position in the sample assets is at the base of the character
			if (Physics.Raycast(transform.position + (Vector3.up * 0.1f), Vector3.down, out hitInfo, m_GroundCheckDistance) && !hitInfo.collider.isTrigger)
			{
				m_GroundNormal = hitInfo.normal;
				m_IsGrounded = true;
				// Root motion is on only while grounded.
				m_Animator.applyRootMotion = true;
			}
			else
			{
				m_IsGrounded = false;
				m_GroundNormal = Vector3.up;
				m_Animator.applyRootMotion = false;
			}
		}
	}
}
