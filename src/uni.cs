using UnityEngine;

public class uni : MonoBehaviour{

	static public GameObject objSrch(string obj_name){
		//returns the first GameObject whose name contains obj_name, or null if none is found
		GameObject[] pArray = GameObject.FindObjectsOfType (typeof(GameObject)) as GameObject[];
		for (int i = 0; i < pArray.Length; i++) {
			if (pArray [i].name.Contains (obj_name))
				return pArray [i];
		}

		return null;

	}
}
