/*
 * Turns a pointer drag into runner input. A horizontal drag moves the player sideways, and moving
 * the pivot marker above or below two reference images triggers a jump or a slide. BeginDrag must
 * run before OnDrag, because it records the camera distance, the world-space start point and the
 * player's start position that OnDrag measures against. A drag that begins while the player has
 * not started also dismisses the tap-to-begin prompt.
 */
using UnityEngine;

using UnityEngine.EventSystems;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityEngine.UI;

public class MovementInputRunner : MonoBehaviour {

     public Vector3 startMousePos;
    public Vector3 curMousePos;

    public float speedRightLeft = 5f;

    public Vector3 startPlayerPos;
    public Vector3 destinatePlayerPos;

    private Vector3 startPivotPos;

    public Image pivotPointUI;
    public GameObject pivotB;
    public Image pivotBUp;
    public Image pivotBDown;
    public GameObject player;

    float distancePlayerToCam;

    float moveX;

    public void BeginDrag()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            // ScreenToWorldPoint needs a depth; using the player's distance from the camera maps
            // pointer movement to world units near the player.
            distancePlayerToCam = Vector3.Distance(Camera.main.transform.position, player.gameObject.transform.position);
            startMousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distancePlayerToCam));
            startPlayerPos = player.gameObject.transform.position;

            pivotPointUI.gameObject.SetActive(true);
            pivotB.SetActive(true);
            pivotPointUI.transform.position = startPivotPos = Input.mousePosition;
            pivotB.transform.position = new Vector3(pivotB.transform.position.x, startPivotPos.y, pivotB.transform.position.z);

            if (player.gameObject.GetComponent<ThirdPersonUserControlSpeed>().isbegin == false)
            {
                GameManagerRunner.instance.ToggleOffTaptoBegin();
            }
        }
    }

    public void EndDrag()
    {
        pivotPointUI.gameObject.SetActive(false);
        pivotB.SetActive(false);
    }

    public void OnDrag()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            curMousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distancePlayerToCam));
            moveX = curMousePos.x - startMousePos.x;
            
            // The target x is the start x plus the drag offset, held to the range -1 to 1. For
            // example, a start of 0.5 and a 0.8 drag gives 1.3, which is clamped to 1. Lerp then
            // eases the player toward that target.
            destinatePlayerPos = new Vector3(Mathf.Clamp(startPlayerPos.x + moveX, -1f, 1f), player.transform.position.y, player.transform.position.z);
            player.transform.position = Vector3.Lerp(player.transform.position, destinatePlayerPos, speedRightLeft * Time.deltaTime);
            pivotPointUI.transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, startPivotPos.z);
            // Going above the upper marker requests a jump and cancels a slide; going below the
            // lower marker requests a slide.
            if (pivotPointUI.transform.position.y > pivotBUp.transform.position.y)
            {
                player.gameObject.GetComponent<ThirdPersonUserControlSpeed>().m_Jump = true;
                player.gameObject.GetComponent<ThirdPersonUserControlSpeed>().m_Slide = false;
            }
            if (pivotPointUI.transform.position.y < pivotBDown.transform.position.y)
            {
                player.gameObject.GetComponent<ThirdPersonUserControlSpeed>().m_Slide = true;
            }
        }
    }
}
