using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetLevel : MonoBehaviour {
	private Scene scene;
	
	// Use this for initialization
	void Start () {
		scene = SceneManager.GetActiveScene ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Reloads the scene that was active at Start.
	/// </summary>
	public void Reset () {
		SceneManager.LoadScene (scene.name);
	}
}
