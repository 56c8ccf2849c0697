/*
 * Shows the manager's text while any collider, whatever its tag, stays inside this trigger.
 */
using UnityEngine;

public class CoinTriggerTextRunner : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        GameManagerRunner.instance.ToggleText(true);
    }
    private void OnTriggerExit(Collider col)
    {
        GameManagerRunner.instance.ToggleText(false);
    }
}
