/*
 * Switches the player between two states. In the ghost state, layers 8 and 9 ignore each other and
 * the material is 30% opaque. The solid state restores those collisions and full opacity.
 */
using UnityEngine;

public class PlayerControllerFlipper : MonoBehaviour
{
    public Material PlayerMat;

    private CapsuleCollider cap;

    // Use this for initialization
    void Start ()
    {
        cap = GetComponent<CapsuleCollider>();
	}

    public void Invisible()
    {
        Physics.IgnoreLayerCollision(8, 9);
        PlayerMat.color = new Color(PlayerMat.color.r, PlayerMat.color.g, PlayerMat.color.b, 0.3f);
    }

    public void Visible()
    {
        Physics.IgnoreLayerCollision(8, 9, false);
        PlayerMat.color = new Color(PlayerMat.color.r, PlayerMat.color.g, PlayerMat.color.b, 1f);
        Rigidbody rb = GetComponent<Rigidbody>();
        if (rb)
        {
            // Once the player is visible, only vertical movement remains.
            rb.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
        }
    }
}
