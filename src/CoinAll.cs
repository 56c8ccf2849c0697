using UnityEngine;

public class CoinAll : MonoBehaviour {
	
	private void OnTriggerEnter(Collider col) 
	{
		//if collided with player
		if (col.tag == "Player")
		{
			//Create Float Coin
			GameManagerAll.instance.CreatFloatCoin(transform.position);

			//Hide Text
			GameManagerAll.instance.ToggleText(false);
			//Destroy this both coin and coin trigger
			Destroy(gameObject);
			// The coin needs a parent; removing the parent also removes all its other children.
			Destroy(transform.parent.gameObject);
		}
	}
}
