/*
 * Tracks whether any collider on layer 9 overlaps this trigger, and clears isFlipPossible while
 * one does.
 */
using UnityEngine;

public class CollisionCheckerFlipper : MonoBehaviour
{
    public bool isFlipPossible;
	// Use this for initialization
	void Start ()
    {
        isFlipPossible = true;
	}
	
	private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.layer == 9)
            isFlipPossible = false;
    }

    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.layer == 9)
            isFlipPossible = false;
    }

    private void OnTriggerExit(Collider col)
    {
        // Exit sets the flag back to true even if another layer-9 collider still overlaps, but
        // OnTriggerStay sets it false again on the next physics step.
        if (col.gameObject.layer == 9)
            isFlipPossible = true;
    }
}
