/*
 * A ground piece that slides in from five times its placed x/y offset to its final spot. It hides
 * while the player is 3 or more units ahead along z. When the player touches it, it plays a
 * landing effect and the manager's ground sound.
 */
using UnityEngine;

public class GroundTwist : MonoBehaviour {

	private float posMul;
	private Vector3 startPos;
	private bool isFixed;
	private Renderer renderer;

	// Use this for initialization
	void Start () {
		posMul = 5f;
		startPos = transform.position;
		renderer = GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!isFixed) {
			if (posMul > 1f) {
				// posMul falls 3 per second from 5 to 1, about 1.3 seconds, then is fixed. z is
				// never scaled.
				posMul -= 3 * Time.deltaTime;
			} else {
				posMul = 1f;
				isFixed = true;
			}
			transform.position = new Vector3 (startPos.x * posMul, startPos.y * posMul, startPos.z);
		}
		// When no player exists, the renderer stays visible.
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		if(player!=null && (player.transform.position.z - transform.position.z >= 3)){
			renderer.enabled = false;
		}else{
			renderer.enabled = true;
		}
	}

	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "Player"){
			ParticleSystem newParObj = Instantiate(GameManagerAll.instance.NewBlockEffectPar, transform.position-new Vector3(0,0.1f,0), Quaternion.identity);
			// Parenting makes the effect move with the ground, and it is destroyed once its main
			// duration has elapsed.
			newParObj.transform.parent = transform;
			newParObj.transform.localRotation = Quaternion.Euler(90,0,0);
			Destroy (newParObj.gameObject, newParObj.main.duration);
			GameManagerAll.instance.PlayGroundSound ();
		}
	}
}
