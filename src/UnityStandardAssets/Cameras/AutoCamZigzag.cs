using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    /// <summary>
    /// This also runs in the editor, which is why the code branches on Application.isPlaying below.
    /// </summary>
    [ExecuteInEditMode]
	public class AutoCamZigzag : PivotBasedCameraRig
	{
		// This script is designed to be placed on the root object of a camera rig,
		// comprising 3 gameobjects, each parented to the next:

		// 	Camera Rig
		// 		Pivot
		// 			Camera
		
		[SerializeField] private float m_MoveSpeed = 3f;                      // How fast the rig will move to keep up with target's position.
        [SerializeField] private float m_TurnSpeed = 1f;                      // How fast the rig will turn to keep up with target's rotation.
		[SerializeField] private float m_RollSpeed = 0.2f;                      // How fast the rig will roll (around Z axis) to match target's roll.
		[SerializeField] private bool m_FollowTilt = true;                      // Whether the rig will tilt (around X axis) with the target.
		[SerializeField] private float m_SpinTurnLimit = 90;					// The threshold beyond which the camera stops following the target's rotation. (used in situations where a car spins out, for example)
		[SerializeField] private float m_TargetVelocityLowerLimit = 4f;         // the minimum velocity above which the camera turns towards the object's velocity. Below this we use the object's forward direction.
		[SerializeField] private float m_SmoothTurnTime = 0.2f;                 // the smoothing for the camera's rotation
        [SerializeField]
        private bool m_FollowVelocity;


        private float m_LastFlatAngle;                                          // The relative angle of the target from the previous frame.
		private float m_CurrentTurnAmount;                                      // How much to turn the camera
		private float m_TurnSpeedVelocityChange;                                // The change in the turn speed velocity
		private Vector3 m_RollUp = Vector3.up;                                  // The roll of the camera around the z axis ( generally this will always just be up )

		protected override void FollowTarget (float deltaTime)
		{
			// The negated test also rejects a NaN deltaTime.
			if (!(deltaTime > 0) || m_Target == null)
			{
				return;
			}

			// initialise some vars, we'll be modifying these in a moment
			var targetForward = m_Target.forward;
			var targetUp = m_Target.up;

		    // Velocity mode only runs in play mode. In the editor the flat-angle path is used
		    // instead.
		    if (m_FollowVelocity && Application.isPlaying)
		    {
                // in follow velocity mode, the camera's rotation is aligned towards the object's velocity direction
                // but only if the object is traveling faster than a given threshold.

                if (targetRigidbody.velocity.magnitude > m_TargetVelocityLowerLimit)
                {
                    // velocity is high enough, so we'll use the target's velocty
                    targetForward = targetRigidbody.velocity.normalized;
                    // Both branches force world up, so the camera never follows the target's roll
                    // in this mode.
                    targetUp = Vector3.up;
                }
                else
                {
                    // we're below the minimum velocity, so we'll keep the object's forward direction
                    targetUp = Vector3.up;
                }
                // The turn amount eases toward 1 over about m_SmoothTurnTime seconds.
                m_CurrentTurnAmount = Mathf.SmoothDamp(m_CurrentTurnAmount, 1, ref m_TurnSpeedVelocityChange, m_SmoothTurnTime);
            }
		    else
		    {
                // we're in 'follow rotation' mode, so the camera's rotation is aligned towards the object's forward direction, but only on the horizontal plane.
                float currentFlatAngle = Mathf.Atan2(targetForward.x, targetForward.z)*Mathf.Rad2Deg;
                
                if (m_SpinTurnLimit > 0)
                {
                    // the currentSpinAmount is a measure of how far off we are from the target rotation.
                    var targetSpinSpeed = Mathf.Abs(Mathf.DeltaAngle(m_LastFlatAngle, currentFlatAngle))/deltaTime;
                    // Spin speed is in degrees per second. With the limit at 90, speeds up to 67.5
                    // give 1 (full follow), 90 and above give 0, and 78.75 gives 0.5.
                    var desiredTurnAmount = Mathf.InverseLerp(m_SpinTurnLimit, m_SpinTurnLimit*0.75f, targetSpinSpeed);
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
                    // A limit of zero or less turns the spin check off, so the camera always
                    // follows fully.
                    m_CurrentTurnAmount = 1;
                }
                // Kept so the next frame can measure how far the target turned.
                m_LastFlatAngle = currentFlatAngle;
		    }
			
			// camera position moves towards target position:
        // The Lerp factor is deltaTime*3. At 60 fps the camera closes about 5% of the gap each
        // frame, and at a factor of 1 or more it snaps.
        transform.position = Vector3.Lerp(transform.position, m_Target.position, deltaTime*m_MoveSpeed);

            // camera's rotation is split into two parts, which can have independend speed settings:
            // rotating towards the target's forward direction (which encompasses its 'yaw' and 'pitch')
            var rollRotation = Quaternion.LookRotation(targetForward, m_RollUp);

			// and aligning with the target object's up direction (i.e. its 'roll')
			m_RollUp = m_RollSpeed > 0 ? Vector3.Slerp(m_RollUp, targetUp, m_RollSpeed*deltaTime) : Vector3.up;
			// A turn amount of 0 freezes rotation during fast spins. This look rotation uses last
			// frame's m_RollUp, so roll lags by one frame.
			transform.rotation = Quaternion.Lerp(transform.rotation, rollRotation, m_TurnSpeed*m_CurrentTurnAmount*deltaTime);
        }
    }
}
