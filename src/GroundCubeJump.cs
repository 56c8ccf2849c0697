/*
 * Ground tile that adds 7 units of upward velocity to a colliding player and plays the jump sound,
 * on top of GroundCube's motion.
 */
using UnityEngine;

public class GroundCubeJump : GroundCube {

    private void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<Rigidbody>().velocity += new Vector3(0, 7f, 0);
            GameManger.instance.PlayJumpSound();
        }
    }
}
