using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	/// <summary>
	/// The Jump mode's character and the base of the other modes' characters, which override the
	/// steps Move calls.
	/// </summary>
	[RequireComponent(typeof(Rigidbody))]
	[RequireComponent(typeof(CapsuleCollider))]
	[RequireComponent(typeof(Animator))]
	public class ThirdPersonCharacterAll : MonoBehaviour
	{
		[SerializeField] protected float m_JumpPower = 12f;
		[SerializeField] protected float m_JumpForwardPower = 4f;
		[SerializeField] protected float m_GravityMultiplier = 2f;
		[SerializeField] protected float m_RunCycleLegOffset = 0.2f;
		[SerializeField] protected float m_AnimSpeedMultiplier = 1f;
		[SerializeField] protected float m_GroundCheckDistance = 0.3f;

		public AudioClip jumpSound;
		public AudioClip slideSound;

		[HideInInspector]
		public bool m_IsGrounded;

		protected Rigidbody m_Rigidbody;
		protected Animator m_Animator;
		protected CapsuleCollider m_Capsule;
		protected Vector3 m_GroundNormal;
		protected float m_CapsuleHeight;
		protected Vector3 m_CapsuleCenter;
		protected float m_ForwardAmount;
		protected float m_TurnAmount;
		protected bool m_Jump;

		private float m_OrigGroundCheckDistance;
		private AudioSource m_AudioSource;

		void Start()
		{
			m_Rigidbody = GetComponent<Rigidbody>();
			m_Animator = GetComponent<Animator>();
			m_Capsule = GetComponent<CapsuleCollider>();
			m_AudioSource = GetComponent<AudioSource>();

			// The slide shrinks the capsule; these are what it is restored to.
			m_CapsuleHeight = m_Capsule.height;
			m_CapsuleCenter = m_Capsule.center;
			m_OrigGroundCheckDistance = m_GroundCheckDistance;

			Constrain();
		}

		public virtual void Move(Vector3 move, bool jump)
		{
			if (move.magnitude > 1f)
			{
				move.Normalize();
			}
			move = transform.InverseTransformDirection(move);
			CheckGroundStatus();
			move = Vector3.ProjectOnPlane(move, m_GroundNormal);
			m_TurnAmount = Mathf.Atan2(move.x, move.z);
			m_ForwardAmount = move.z;

			HandleGroundedMovement(jump);
			if (!m_IsGrounded)
			{
				HandleAirborneMovement();
			}
			UpdateAnimator(move);
		}

		public virtual void Constrain()
		{
			m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		}

		/// <summary>
		/// A jump starts only from the layer 0 "Grounded" state and launches up and forward.
		/// </summary>
		public virtual void HandleGroundedMovement(bool jump)
		{
			if (jump && m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Grounded"))
			{
				m_Rigidbody.velocity = Vector3.up * m_JumpPower + transform.forward * m_JumpForwardPower;
				m_IsGrounded = false;
				m_Animator.applyRootMotion = false;
				m_GroundCheckDistance = 0.1f;
				PlayJumpSound();
			}
		}

		/// <summary>
		/// Extra gravity goes straight into the velocity. The ground check stays short while rising,
		/// so the ray does not find the ground just left, and is restored while falling.
		/// </summary>
		public virtual void HandleAirborneMovement()
		{
			// 9.81 is Unity's default gravity; the multiplier adds the part beyond normal gravity.
			Vector3 extraGravity = Vector3.down * 9.81f * (m_GravityMultiplier - 1f);
			m_Rigidbody.velocity = m_Rigidbody.velocity + extraGravity * Time.deltaTime;

			m_GroundCheckDistance = m_Rigidbody.velocity.y < 0 ? m_OrigGroundCheckDistance : 0.01f;
		}

		public virtual void UpdateAnimator(Vector3 move)
		{
			m_Animator.SetFloat("Forward", m_ForwardAmount, 0.1f, Time.deltaTime);
			m_Animator.SetFloat("Turn", m_TurnAmount, 0.1f, Time.deltaTime);
			m_Animator.SetBool("OnGround", m_IsGrounded);
			if (!m_IsGrounded)
			{
				m_Animator.SetFloat("Jump", m_Rigidbody.velocity.y);
			}

			// One leg passes the other at normalized times 0.0 and 0.5 of the run cycle; the one
			// behind is left trailing in the jump.
			float runCycle =
				Mathf.Repeat(
					m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime + m_RunCycleLegOffset, 1);
			float jumpLeg = (runCycle < 0.5f ? 1 : -1) * m_ForwardAmount;
			if (m_IsGrounded)
			{
				m_Animator.SetFloat("JumpLeg", jumpLeg);
			}

			// The multiplier only applies on the ground.
			if (m_IsGrounded && move.magnitude > 0)
			{
				m_Animator.speed = m_AnimSpeedMultiplier;
			}
			else
			{
				m_Animator.speed = 1;
			}
		}

		public virtual void CheckGroundStatus()
		{
			RaycastHit hitInfo;
			// The ray starts 0.1 above the feet so it still hits a floor the character stands on.
			if (Physics.Raycast(transform.position + (Vector3.up * 0.1f), Vector3.down, out hitInfo, m_GroundCheckDistance) && !hitInfo.collider.isTrigger)
			{
				m_GroundNormal = hitInfo.normal;
				m_IsGrounded = true;
				m_Animator.applyRootMotion = true;
			}
			else
			{
				m_IsGrounded = false;
				m_GroundNormal = Vector3.up;
				m_Animator.applyRootMotion = false;
			}
		}

		public virtual void EndJump()
		{
			m_Jump = false;
		}

		public void PlayJumpSound()
		{
			PlaySound(jumpSound);
		}

		public void PlaySlideSound()
		{
			PlaySound(slideSound);
		}

		// Played on the character's own AudioSource, since not every scene has a GameManagerAll.
		void PlaySound(AudioClip clip)
		{
			if (m_AudioSource != null)
			{
				m_AudioSource.clip = clip;
				m_AudioSource.Play();
			}
		}
	}
}
