using UnityEngine;


namespace UnityStandardAssets.Cameras
{
    [ExecuteInEditMode]
    public class AutoCamJump : PivotBasedCameraRig
    {
        // This script is designed to be placed on the root object of a camera rig,
        // comprising 3 gameobjects, each parented to the next:

        // 	Camera Rig
        // 		Pivot
        // 			Camera
        [SerializeField] private float m_MoveSpeed = 3f; // How fast the rig will move to keep up with the target's position.
        [SerializeField] private bool m_FollowTilt = true;
        [SerializeField] private float m_SpinTurnLimit = 90;// The threshold beyond which the camera stops following the target's rotation. (used in situations where a car spins, for example)
        [SerializeField] private float m_TargetVelocityLowerLimit = 4f;// the minimum velocity above which the camera turns towards the object's velocity. Below this we use the object's forward direction.
        [SerializeField] private float m_SmoothTurnTime = 0.2f;// the smoothing for the camera's rotation
        [SerializeField] private bool m_FollowVelocity = false;
        private float m_LastFlatAngle;// the relative angle at which the rig last changed when the object's velocity was above the low limit
        private float m_CurrentTurnAmount;// How much to turn the camera
        private float m_TurnSpeedVelocityChange;// The change in the turn amount velocity

        /// <summary>
        /// Only the rig's depth follows the target; x and y stay pinned at zero, so the camera
        /// tracks forward progress and ignores sideways hops.
        /// </summary>
        protected override void FollowTarget(float deltaTime)
        {
            // if no target, or no time passed then we quit early, as there is nothing to do
            if (!(deltaTime > 0) || m_Target == null)
            {
                return;
            }

            // initialise some vars, we'll be modifying these in a moment
            var targetForward = m_Target.forward;
            var targetUp = m_Target.up;
            
            // Velocity mode needs a running rigidbody, so in edit mode it falls back to rotation
            // following.
            if (m_FollowVelocity && Application.isPlaying)
            {
                // in follow velocity mode, the camera's rotation is aligned towards the object's velocity direction
                // but only if the object is traveling faster than a given threshold.

                if (targetRigidbody.velocity.magnitude > m_TargetVelocityLowerLimit)
                {
                    // velocity is high enough, so we'll use the target's velocoty
                    targetForward = targetRigidbody.velocity.normalized;
                    targetUp = Vector3.up;
                }
                else
                {
                    targetUp = Vector3.up;
                }
                m_CurrentTurnAmount = Mathf.SmoothDamp(m_CurrentTurnAmount, 1,
                                                       ref m_TurnSpeedVelocityChange, m_SmoothTurnTime);
            }
            else
            {
                // we're in 'follow rotation' mode, where the camera rig's rotation follows the object's rotation.

                // This section allows the camera to stop following the target's rotation when the target is spinning too fast.
                // eg when a car has been knocked into a spin. The camera will resume following the rotation
                // of the target when the target's angular velocity slows below the threshold.
                var currentFlatAngle = Mathf.Atan2(targetForward.x, targetForward.z)*Mathf.Rad2Deg;
                if (m_SpinTurnLimit > 0)
                {
                    // Spin speed in degrees per second, e.g. a 9 degree change over 0.02 s gives
                    // 450.
                    var targetSpinSpeed = Mathf.Abs(Mathf.DeltaAngle(m_LastFlatAngle, currentFlatAngle))/deltaTime;
                    // Turn amount is 1 at or below 75% of the limit and 0 at or above it; with the
                    // default 90, 67.5 deg/s or less gives full follow.
                    var desiredTurnAmount = Mathf.InverseLerp(m_SpinTurnLimit, m_SpinTurnLimit*.75f, targetSpinSpeed);
                    // Following drops within about 0.1 s when spin grows, but recovers over about
                    // 1 s.
                    var turnReactSpeed = (m_CurrentTurnAmount > desiredTurnAmount ? .1f : 1f);
                    if (Application.isPlaying)
                    {
                        m_CurrentTurnAmount = Mathf.SmoothDamp(m_CurrentTurnAmount, desiredTurnAmount,
                                                               ref m_TurnSpeedVelocityChange, turnReactSpeed);
                    }
                    else
                    {
                        // for editor mode, smoothdamp won't work because it uses deltaTime internally
                        m_CurrentTurnAmount = desiredTurnAmount;
                    }
                }
                else
                {
                    m_CurrentTurnAmount = 1;
                }
                // Stored every frame so the next frame's spin speed compares against this one.
                m_LastFlatAngle = currentFlatAngle;
            }



            // camera position moves towards the target's depth only:
			Vector3 TargetPos = new Vector3 (0f, 0f, m_Target.position.z);
			transform.position = Vector3.Lerp(transform.position, TargetPos, deltaTime*m_MoveSpeed);

            // targetForward is computed but never applied to the rig's rotation here; changing it
            // has no visible effect.
            if (!m_FollowTilt)
            {
                targetForward.y = 0;
                if (targetForward.sqrMagnitude < float.Epsilon)
                {
                    targetForward = transform.forward;
                }
            }
          
        }
    }
}
