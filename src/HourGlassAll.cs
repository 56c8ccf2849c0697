/*
 * On player contact, adds a stored time wraith through the game manager's floating hourglass and
 * destroys itself.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class HourGlassAll : MonoBehaviour {

    private void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            GameManagerAll.instance.CreatFloatHour(transform.position);
            Destroy(gameObject);
        }
    }
}
