/*
 * Shows the pressed sprite for about six frames after a click and closes the coding interface by
 * destroying both the editable and the read-only IDE objects.
 */
using UnityEngine;

public class CLOSEbutton : MonoBehaviour {
	//Sprites
	public Sprite baseSprite;
	public Sprite clickedSprite;
	private int frameCounter;
	private bool clickedSpriteUsed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (clickedSpriteUsed) {
			frameCounter++;
		}

		if (frameCounter > 5) {
			frameCounter = 0;
			gameObject.GetComponent<SpriteRenderer> ().sprite = baseSprite;
			clickedSpriteUsed = false;
		}
	}

	void OnMouseDown ()
	{
		gameObject.GetComponent<SpriteRenderer> ().sprite = clickedSprite;
		clickedSpriteUsed = true;
		// Setting the shared static flag back to true lets selectableObject highlight objects and
		// accept clicks again.
		selectableObject.morphInProcess = true;
		GameObject.Destroy (uni.objSrch ("IDE"));
		GameObject.Destroy (uni.objSrch ("IDE_RO"));

	}
}
