/*
 * Marks an object as morphable. While the static morphInProcess flag is set, hovering places a
 * single editable or read-only highlighter on the object, and clicking hands the object to MORPH
 * to open the IDE. The flag is shared by all instances: MORPH clears it, and the close and compile
 * buttons set it again.
 */
using UnityEngine;

public class selectableObject : MonoBehaviour {
	public GameObject RWhighlighter;
	public GameObject ROhighlighter;
	public bool readOnly;

	public static bool morphInProcess;
	private GameObject morphB;

	// Use this for initialization
	void Start () {
		// Every instance sets the flag on Start, so selection is on when a scene loads.
		morphInProcess = true;
		morphB = uni.objSrch ("MORPH");
	}

	void OnMouseOver () {
		if (morphInProcess) {
			if (uni.objSrch ("RWhighlighter") == null && readOnly == false) {
				// The clone's name contains this name, so the null check above allows only one
				// highlighter at a time.
				RWhighlighter.name = "RWhighlighter";
				GameObject.Instantiate (RWhighlighter, this.gameObject.transform.position, Quaternion.identity);
			} else if (uni.objSrch ("ROhighlighter") == null && readOnly == true) {
				ROhighlighter.name = "ROhighlighter";
				GameObject.Instantiate (ROhighlighter, this.gameObject.transform.position, Quaternion.identity);
			}
		}
	}

	void OnMouseExit () {
		Destroy (uni.objSrch ("RWhighlighter"));
		Destroy (uni.objSrch ("ROhighlighter"));
	}

	void OnMouseDown ()
	{
		if (morphInProcess) {
			MORPH morphC = morphB.GetComponent<MORPH> ();
			morphC.selectedObj = this.gameObject;
			morphC.codeInterface ();
		}
	}
}
