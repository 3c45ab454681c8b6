/*
 * Shows the text set on the prefab before instancing in the first object named WindowText, and
 * destroys the window when closeWindow is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpWindowScript : MonoBehaviour {
	public string text = string.Empty;
	public string type = string.Empty;
	private GameObject WindowText;

	// Use this for initialization
	void Start () {
		WindowText = uni.objSrch ("WindowText");
		WindowText.GetComponent<Text> ().text = text;
	}

	void closeWindow () {
		GameObject.Destroy (this.gameObject);
	}
}
