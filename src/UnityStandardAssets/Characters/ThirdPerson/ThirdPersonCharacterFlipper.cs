/*
 * Movement for the flipping player. Each Move checks the ground, starts a jump if one is asked
 * for, applies airborne handling only when off the ground, and drives the animator toward the
 * target. A jump sets a straight upward velocity, and landing, detected by the ground ray, clears
 * the jump state.
 */
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof(Rigidbody))]
    [RequireComponent(typeof(CapsuleCollider))]
    [RequireComponent(typeof(Animator))]
    public class ThirdPersonCharacterFlipper : ThirdPersonCharacterAll
    {
        public override void Move(Vector3 target, bool jump)
        {
            CheckGroundStatus();
            HandleGroundedMovement(jump);

            if(!m_IsGrounded)
            {
                HandleAirborneMovement();
            }
            UpdateAnimator(target);
        }
        public override void Constrain()
        {
            m_Rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }

        public override void HandleGroundedMovement(bool jump)
        {

            if (jump && m_IsGrounded && !m_Jump)
            {
                m_Rigidbody.velocity = new Vector3(0, m_JumpPower, 0);
                // The ray starts 0.1 above the feet, so with this distance it now reaches only
                // down to the feet.
                m_GroundCheckDistance = 0.1f;
                PlayJumpSound();
                m_Jump = true;
            }

            if(m_Jump)
            {
                
            }
            else
            {
                // The capsule returns to its stored size whenever the character is not jumping.
                m_Capsule.height = m_CapsuleHeight;
                m_Capsule.center = m_CapsuleCenter;
            }

            m_Animator.SetBool("isJump", m_Jump);
        }

        public override void EndJump()
        {
            m_Jump = false;
            m_Animator.SetBool("isJump", m_Jump);
        }

        public override void CheckGroundStatus()
        {
            RaycastHit hitInfo;

            // A hit on a trigger collider counts as airborne.
            if (Physics.Raycast(transform.position + Vector3.up * 0.1f, Vector3.down, out hitInfo, m_GroundCheckDistance) && !hitInfo.collider.isTrigger)
            {
                m_GroundNormal = hitInfo.normal;
                m_IsGrounded = true;
                m_Animator.applyRootMotion = true;
                // Landing clears the jump so that the next tap can jump again.
                m_Jump = false;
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
