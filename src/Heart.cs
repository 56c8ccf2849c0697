/*
 * On player contact, passes its position to PlayerManager.CreatFloatHeart and removes itself.
 */
using UnityEngine;

public class Heart : MonoBehaviour {
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            PlayerManager.instance.CreatFloatHeart(transform.position);

            Destroy(gameObject);
        }
    }
}
