/*
 * On player contact, spawns a floating coin here, hides the prompt text and destroys the coin
 * along with its parent.
 */
using UnityEngine;

public class CoinRunner : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            GameManagerRunner.instance.CreatFloatCoin(transform.position);
            GameManagerRunner.instance.ToggleText(false);
            Destroy(gameObject);
            Destroy(transform.parent.gameObject);
        }
    }
}
