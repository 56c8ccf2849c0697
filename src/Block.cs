/*
 * An obstacle cube that calls PlayerManager.PlayerDie when the player enters its trigger, and that
 * can glide one unit up or drop in from one unit above.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Block : MonoBehaviour
{
    Vector3 endPos;


    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            PlayerManager.instance.PlayerDie();
        }
    }


    public void BlockUp()
    {
        endPos = transform.position + Vector3.up;
        StartCoroutine("MoveUp");
    }

    public void BlockDown()
    {
        endPos = transform.position;
        // Raising the cube first and aiming at its old position makes it fall into place from
        // above.
        transform.position = transform.position + Vector3.up;
        StartCoroutine("MoveDown");

    }

    IEnumerator MoveUp()
    {
        // The int overload of Random.Range excludes the upper bound, so the delay is either 0 or 1
        // second.
        yield return new WaitForSeconds(Random.Range(0, 2));
        while (Vector3.Distance(transform.position, endPos) > 0.1f)
        {
            // Each frame covers deltaTime of the remaining gap, so the motion eases out and ends
            // once it is within 0.1 units.
            transform.position = Vector3.Lerp(transform.position, endPos, 1.0f * Time.deltaTime);
            yield return null;
        }
    }

    IEnumerator MoveDown()
    {
        yield return new WaitForSeconds(Random.Range(0.0f, 0.5f));
        while (Vector3.Distance(transform.position, endPos) > 0.1f)
        {
            transform.position = Vector3.Lerp(transform.position, endPos, 3.0f * Time.deltaTime);
            yield return null;
        }


    }
}
