/*
 * Swaps the button to its pressed sprite on click and restores the base sprite a few frames later.
 * The click also opens the API index window under the main camera, unless one already exists.
 */
using UnityEngine;

public class APIbutton : MonoBehaviour {
	//Sprites
	public Sprite baseSprite;
	public Sprite clickedSprite;
	private int frameCounter;
	private bool clickedSpriteUsed;

	public GameObject apiIndex;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (clickedSpriteUsed) {
			frameCounter++;
		}

		// The counter passes 5 on the sixth frame after the click, so the pressed sprite shows for
		// about six frames.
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

		if (uni.objSrch ("API_Window") == null) {
			GameObject.Instantiate (apiIndex, uni.objSrch ("Main Camera").transform);
		}
	}
}
