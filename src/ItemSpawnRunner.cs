/*
 * Marks an item spawn point, drawn in the editor as a wire sphere.
 */
using UnityEngine;

public class ItemSpawnRunner : MonoBehaviour {

    void OnDrawGizmos () {
        Gizmos.DrawWireSphere(transform.position, 0.5f);
    }

}
