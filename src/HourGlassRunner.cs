/*
 * On player contact, it credits a slow-motion charge through a floating icon and removes itself.
 */
using UnityEngine;

public class HourGlassRunner : MonoBehaviour {

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            GameManagerRunner.instance.CreatFloatHour(transform.position);
            Destroy(gameObject);
        }
    }

}
