/*
 * Saves the text typed in the input field over the script file chosen by MORPH, then spawns the
 * runtime prefab and closes the IDE. The pressed sprite reverts after about six frames, as on the
 * other buttons.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using CSharpCompiler;

public class COMPILEbutton : MonoBehaviour {
	//Sprites
	public Sprite baseSprite;
	public Sprite clickedSprite;
	private int frameCounter;
	private bool clickedSpriteUsed;

	public GameObject selectedObj;

	public GameObject runtime;
	public string userScript;
	public string sourceFile;
	public string path = string.Empty;
	

	// Use this for initialization
	void Start () {
		// These values are copied once in Start, so MORPH.codeInterface must already have set path
		// and sourceFile when this button is created.
		selectedObj = uni.objSrch ("MORPH").GetComponent<MORPH> ().selectedObj;
		path = uni.objSrch ("MORPH").GetComponent<MORPH> ().path;
		sourceFile = uni.objSrch ("MORPH").GetComponent<MORPH> ().sourceFile;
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

		GameObject input = uni.objSrch ("InputField");
		userScript = input.GetComponent<InputField> ().text;
		
		// Truncating the file first and then appending one line leaves it holding exactly the user
		// text plus a line break.
		File.WriteAllText (path, string.Empty);
		StreamWriter writer = new StreamWriter (path, true);
		writer.WriteLine (userScript);
		writer.Close ();

		GameObject.Instantiate (runtime);
		// Re-enables object selection for the next morph once the IDE is gone.
		selectableObject.morphInProcess = true;
		GameObject.Destroy (uni.objSrch ("IDE"));
	}
}
