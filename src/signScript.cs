/*
 * On click, shows this sign's message in a pop-up under the main camera, unless a pop-up already
 * exists.
 */
using UnityEngine;

public class signScript : MonoBehaviour {
	public GameObject popUpWindow;
	public string message = string.Empty;

	void OnMouseDown(){//When clicked

		if (uni.objSrch ("PopUpWindow") == null) {
			popUpWindow.GetComponent<PopUpWindowScript> ().text = message;
			Instantiate (popUpWindow, uni.objSrch ("Main Camera").transform);
		}
	}
}
