using UnityEngine;

public class AbstractionDoorsRooms : MonoBehaviour
{
	GameObject player, otherDoor;

	// Start is called before the first frame update
	void Start()
	{
		otherDoor = uni.objSrch("InDoor");
		player = uni.objSrch("Player");
	}

	// Update is called once per frame
	void Update()
	{
		// This is reapplied every frame so the door never physically blocks the player.
		Physics2D.IgnoreCollision(GetComponent<BoxCollider2D>(), player.GetComponent<BoxCollider2D>());
	}

	private void OnMouseOver()
	{
		// OnMouseOver needs a collider on this door; a left click teleports.
		if (Input.GetMouseButtonDown(0)) {
			
			player.transform.position = otherDoor.transform.position;
		}
	}
}
