/*
 * On player contact, spawns a floating heart through PlayerManagerAll and destroys its parent
 * object.
 */
using UnityEngine;

public class HeartAll : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            PlayerManagerAll.instance.CreatFloatHeart(transform.position);
            Destroy(gameObject.transform.parent.gameObject);

        }

    }
}
