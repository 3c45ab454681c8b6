/*
 * Destroys any object whose name contains Vehicle when it enters this trigger.
 */
using UnityEngine;

public class spikes : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.name.Contains ("Vehicle")) {
			Destroy (col.gameObject);
		}
	}
}
