/*
 * Ground tile that moves one unit vertically after a random delay of up to half a second. GroundUp
 * drops the tile one unit and eases it back to where it was, and GroundDown eases it to one unit
 * below its current spot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GroundCube : MonoBehaviour {

    Vector3 startPos;

    public void GroundUp()
    {
        startPos = transform.position;

        transform.position = transform.position + Vector3.down;
        StartCoroutine("MoveUp");
    }

    public void GroundDown()
    {
        startPos = transform.position;
        StartCoroutine("MoveDown");

    }

    IEnumerator MoveUp()
    {
        yield return new WaitForSeconds(Random.Range(0.0f, 0.5f));
        // Unity's Vector3 != uses a small tolerance, so this easing loop ends even though Lerp
        // never reaches the target exactly.
        while (transform.position != startPos)
        {
            transform.position = Vector3.Lerp(transform.position, startPos, 3.0f * Time.deltaTime);
            yield return null;
        }
    }

    IEnumerator MoveDown()
    {
        yield return new WaitForSeconds(Random.Range(0.0f, 0.5f));
        while (transform.position != startPos + Vector3.down)
        {
            transform.position = Vector3.Lerp(transform.position, startPos + Vector3.down, 1.0f * Time.deltaTime);
            yield return null;
        }


    }
}
