using UnityEngine;
using UnityEngine.UI;

public class getInScript : MonoBehaviour {
	public GameObject getInWindow;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Every click opens another prompt; nothing checks for an existing one.
	/// </summary>
	void OnMouseDown(){//When clicked
		GameObject.Instantiate (getInWindow, uni.objSrch ("Main Camera").transform);
	}
}
