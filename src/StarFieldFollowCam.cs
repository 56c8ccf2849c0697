using UnityEngine;

public class StarFieldFollowCam : MonoBehaviour {
	public GameObject CamRig;
	private Vector3 distanceToRig;

	// Use this for initialization
	void Start () {
		// The offset is taken once at start. After that the star field copies every rig move
		// rigidly, with no smoothing.
		distanceToRig = transform.position - CamRig.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = CamRig.transform.position + distanceToRig;
	}
}
