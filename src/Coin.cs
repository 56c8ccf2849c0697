/*
 * On player contact, reports its position to GameManger.CreatFloatCoin and removes itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            GameManger.instance.CreatFloatCoin(transform.position);//coin生成浮动
            Destroy(gameObject);
        }
    }
}
