/*
 * Wires the getIn button to put the player in the vehicle. Player control, colliders and physics
 * are switched off, and the player is parented to the vehicle at its position. The camera offset
 * changes, the selfDestruct prefab spawns, and the prompt is removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class vehiclePromptScript : MonoBehaviour {
	public GameObject selfDestruct;
	// Use this for initialization
	void Start () {
		uni.objSrch("getIn").GetComponent<Button> ().onClick.AddListener (getInVehicle);
	}
	
	void getInVehicle () {
		GameObject player = uni.objSrch("Player");
		GameObject vehicle = uni.objSrch("Vehicle");

		uni.objSrch ("Main Camera").GetComponent<cameraTracking> ().offset = new Vector3 (0, 0.5f, -10);

		player.GetComponent<PlayerController>().enabled = false;
		player.GetComponent<BoxCollider2D>().enabled = false;
		player.GetComponent<CircleCollider2D>().enabled = false;

		// With simulation off, the player's body no longer moves by physics, so the parenting
		// below carries it along with the vehicle.
		player.GetComponent<Rigidbody2D>().simulated = false;

		player.transform.position = vehicle.gameObject.transform.position;
		player.transform.parent = vehicle.gameObject.transform;


		vehicle.GetComponent<vehicleControlScript>().inVehicle = true;

		Instantiate(selfDestruct, uni.objSrch ("Main Camera").transform);

		Destroy(uni.objSrch("vehiclePrompt"));
	}
}
