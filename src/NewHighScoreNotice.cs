/*
 * Lets its GameObject remove itself when SelfDestroy is called.
 */
using UnityEngine;

public class NewHighScoreNotice : MonoBehaviour {

	public void SelfDestroy()
	{
		Destroy (gameObject);
	}

}
