/*
 * Restores the editor's input field to the text it held when this button started, undoing the
 * user's edits. The pressed sprite shows for about six frames, as on the other buttons.
 */
using UnityEngine;

public class RESETbutton : MonoBehaviour {
	//Sprites
	public Sprite baseSprite;
	public Sprite clickedSprite;
	private int frameCounter;
	private bool clickedSpriteUsed;

	private string resetValue;

	// Use this for initialization
	void Start () {
		// The snapshot is taken in Start, so it captures whatever the field held then; the IDE
		// text must already be loaded by that time.
		GameObject input = uni.objSrch ("InputField");
		resetValue = input.GetComponent<UnityEngine.UI.InputField> ().text;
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
		string srcFile = uni.objSrch ("compile").GetComponent<COMPILEbutton> ().sourceFile.Substring (0, uni.objSrch ("compile").GetComponent<COMPILEbutton> ().sourceFile.Length - 3);
		uni.objSrch ("InputField").GetComponent<UnityEngine.UI.InputField> ().text = resetValue;
	}
}
