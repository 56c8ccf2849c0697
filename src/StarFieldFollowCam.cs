using UnityEngine;

public class StarFieldFollowCam : MonoBehaviour {
	public GameObject CamRig;
	private Vector3 distacetoRig;

	// Use this for initialization
	void Start () {
		// The offset is taken once at start. After that the star field copies every rig move
		// rigidly, with no smoothing.
		distacetoRig = transform.position - CamRig.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = CamRig.transform.position + distacetoRig;
	}
}
