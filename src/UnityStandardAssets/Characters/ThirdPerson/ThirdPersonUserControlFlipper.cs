/*
 * Turns taps into flips. The first tap dismisses tap-to-begin, and later taps queue a jump toward
 * the current block's spawnMap when the next block allows a flip.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


namespace UnityStandardAssets.Characters.ThirdPerson
{
    [RequireComponent(typeof(ThirdPersonCharacterFlipper))]
    public class ThirdPersonUserControlFlipper : ThirdPersonUserControlAll
    {

        private Transform JumpPoint;

        override public void Jump()
        {
            // On the first tap the tab is still showing, so no jump is queued; that tap only
            // starts the run.
            if (GameManagerAll.instance.tapToBeginTab.gameObject.activeSelf == false && GameManagerAll.instance.nextBlocks.isFlipPossible())
            {
                m_Jump = true;                
                JumpPoint = GameManagerAll.instance.currentBlock.spawnMap.transform;
            }
            if (GameManagerAll.instance.isBegin == false)
            {
                GameManagerAll.instance.ToggleOffTaptoBegin();
            }
        }

        // Fixed update is called in sync with physics
        override public  void FixedUpdate()
        {
            if (GameManagerAll.instance.isBegin && JumpPoint != null)
            {
                m_Character.Move(JumpPoint.position, m_Jump);
            }
            // Clearing the flag on each physics step means one tap gives at most one jump attempt.
            m_Jump = false;  
        }


    }
}
