/*
 * Turns this object toward the Player-tagged object every frame, easing the rotation with Slerp at
 * three times the frame time.
 */
using UnityEngine;

public class EyeballFollow : MonoBehaviour {

	private GameObject Player;
	// Use this for initialization
	void Start () {
		   Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 vectorToTarget = Player.transform.position - gameObject.transform.position;
        // Subtracting 90 degrees aims the object's local up axis, not its right axis, at the
        // target.
        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg - 90f;
        Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
        gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, q, Time.deltaTime * 3f);
	}
}
