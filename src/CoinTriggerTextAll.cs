/*
 * Shows the game text while any collider is inside this trigger and hides it on exit.
 */
using UnityEngine;

public class CoinTriggerTextAll : MonoBehaviour {
	
	private void OnTriggerEnter(Collider col) 
	{
		GameManagerAll.instance.ToggleText(true);
	}
	
	private void OnTriggerExit(Collider col)
    {
        GameManagerAll.instance.ToggleText(false);
    }
}
