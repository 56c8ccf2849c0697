/*
 * Any trigger entry makes the parent BlocksRunner activate its children's animators.
 */
using UnityEngine;

public class ActivateAnimatorRunner : MonoBehaviour {

	//Active Animator
	BlocksRunner b;
	void OnTriggerEnter()
	{
		b = GetComponentInParent<BlocksRunner> ();
		b.ActivateAnimatorInChildren ();
	}
}
