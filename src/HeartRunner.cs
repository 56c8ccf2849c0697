/*
 * When the player enters this trigger, it credits a life with a floating heart icon and removes
 * itself.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class HeartRunner : MonoBehaviour {


    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            PlayerManagerRunner.instance.CreatFloatHeart(transform.position);
            Destroy(gameObject);
        }
    }

}
