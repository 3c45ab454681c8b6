/*
 * Drives the morph flow. A click shows a selection pop-up; a chosen selectableObject then calls
 * codeInterface, which opens the editable or read-only IDE and loads that object's script from the
 * scene's folder under streaming assets. codeInterfaceUseSample inserts API samples into the open
 * editor, and other scripts read path, sourceFile and selectedObj from here.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MORPH : MonoBehaviour {
	
	private bool elementExists;
	public GameObject popUpWindow;
	public GameObject codingInterface;
	public GameObject ROInterface;
	public GameObject selectedObj;
	public string path = string.Empty;
	public string sceneName = string.Empty;
	public string sourceFile = string.Empty;

	// Use this for initialization
	void Start () {
		Scene currentScene = SceneManager.GetActiveScene ();
		sceneName = currentScene.name;
	}
	
	// Update is called once per frame
	void Update () {
		// The flag clears only when neither the IDE nor the pop-up exists, so no second pop-up
		// opens while either one is showing.
		if (uni.objSrch("IDE") == null && uni.objSrch("PopUpWindow") == null){
			elementExists = false;
		}
	}

	void OnMouseDown(){//When clicked

		if (elementExists == false) {
			popUpWindow.GetComponent<PopUpWindowScript> ().text = "Select An Object To Morph";
			popUpWindow.GetComponent<PopUpWindowScript>().type = "morph";
			GameObject.Instantiate (popUpWindow, uni.objSrch ("Main Camera").transform);
			elementExists = true;
		}
	}

	public void codeInterface(){
		// Turns off highlighting and selection while the IDE is open.
		selectableObject.morphInProcess = false;

		if (selectedObj.GetComponent<selectableObject>().readOnly == false) {
			codingInterface.name = "IDE";
			GameObject.Instantiate (codingInterface, uni.objSrch ("Main Camera").transform);
		}else if (selectedObj.GetComponent<selectableObject>().readOnly == true) {
			ROInterface.name = "IDE_RO";
			GameObject.Instantiate (ROInterface, uni.objSrch ("Main Camera").transform);
		}

		// The script is named after the selected object; for example, an object named Door reads
		// StreamingAssets/<scene>/Door.cs.
		sourceFile = selectedObj.name + ".cs";
		path = Application.streamingAssetsPath;
		path += "/" + sceneName + "/" + sourceFile;
		StreamReader reader = new StreamReader (path); 
		// The IDE is instantiated above first so that an object named InputField exists to receive
		// the text.
		uni.objSrch("InputField").GetComponent<InputField> ().text = reader.ReadToEnd();
		reader.Close ();
	}

	public void codeInterfaceUseSample(string sample){
		if (uni.objSrch("IDE") != null) {
			
			string currentText = uni.objSrch ("InputField").GetComponent<InputField> ().text;
			// The sample goes before the last closing brace, or at the end of text without any '}'.
			if (currentText.Contains(sample) == false) {
				// Example: with text "class A {\n}" and sample "x", the result is "class A
				// {\nx\n}". A sample that is already present is not added again.
				int lastBrace = currentText.LastIndexOf ('}');
				string stringModified = currentText.Substring (0, lastBrace < 0 ? currentText.Length : lastBrace);
				stringModified = stringModified + sample + "\n}";
				uni.objSrch ("InputField").GetComponent<InputField> ().text = stringModified;
			}
		}
	}
}
