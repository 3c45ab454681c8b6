/*
 * Closes the API window, or passes the sample shown in apiTextField to MORPH for insertion into
 * the open editor.
 */
using UnityEngine;
using UnityEngine.UI;

public class interactAPI : MonoBehaviour {

	void closeMenu () {
		GameObject.Destroy (uni.objSrch("API_Window"));
	}

	void useSample() {
		string sample = uni.objSrch ("apiTextField").GetComponent<Text> ().text;
		uni.objSrch ("MORPH").GetComponent<MORPH> ().codeInterfaceUseSample (sample);
	}

}
