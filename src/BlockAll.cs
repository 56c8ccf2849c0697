/*
 * Obstacle trigger that ends the run through PlayerManagerAll when a collider tagged Player enters
 * it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class BlockAll : MonoBehaviour
{

    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            PlayerManagerAll.instance.PlayerDie();
        }
    }
}
