// Stand-in for Unity's Standard Assets camera rigs: the base of the auto cameras. Each frame it
// makes sure it has a target, the object tagged Player, and has the subclass follow it.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public abstract class PivotBasedCameraRig : MonoBehaviour
    {
        protected Transform m_Target;
        protected Rigidbody targetRigidbody;

        protected abstract void FollowTarget(float deltaTime);

        private void LateUpdate()
        {
            // The player is destroyed and respawned on each death; a destroyed target compares
            // equal to null, so the new one is looked up.
            if (m_Target == null)
            {
                FindPlayer();
            }
            FollowTarget(Time.deltaTime);
        }

        private void FindPlayer()
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player == null)
            {
                return;
            }
            m_Target = player.transform;
            targetRigidbody = player.GetComponent<Rigidbody>();
        }
    }
}
