using UnityEngine;
using UnityEngine.SceneManagement;

public class selfDestruct : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown(){//When clicked

		SceneManager.LoadScene ("Inheritance");
	}
}
