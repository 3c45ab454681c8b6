using UnityEngine;

public class cameraTracking : MonoBehaviour {
	public GameObject player;
	public bool verticalMove = true;
	public Vector3 offset;

	// Use this for initialization
	void Start () {
		// The camera finds the player by name at start, overwriting any Inspector value.
		player = uni.objSrch("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (verticalMove) {
			transform.position = player.transform.position + offset;
		} else {
			// With vertical tracking off, only x follows the player and the offset is ignored.
			transform.position = new Vector3(player.transform.position.x, transform.position.y, transform.position.z);
		}
	}
}
