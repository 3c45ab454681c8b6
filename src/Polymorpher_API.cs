/*
 * Holds static method pairs, each returning a code sample and its description for one API entry.
 * APIIndex calls them by building the names pullX and pullXDesc, so every listed entry needs both
 * methods with matching names.
 */
using UnityEngine;

public class Polymorpher_API : MonoBehaviour {

static public string pullOnTriggerEnter2D(){
// This text is shown in the API book and can be inserted into the user's script through
// interactAPI.useSample.
string api_text = 
"\nvoid OnTriggerEnter2D(Collider2D col){\n" + 
"\tif(col.gameObject.name.Contains(\"player\")) {\n" +
"\t\t//Do Something\n" +
"\t\t}\n" + 
"\t}";
	return api_text;
}

static public string pullOnTriggerEnter2DDesc(){
string api_text = 
"This function allows the player to check when objects touch. When this is called, the player can identify a " + 
"contacted object by its collider to find out what it is and access it.";
	return api_text;
}



static public string pulltransformMover(){
string api_text = 
"//Use this in your Update() function!" + "\n\n" + 
"if(!check) { " + "\n" +
"\ttransform.position = new Vector2(int x, int y); \n" +
"\t check = true; \n" +
"\t}";
	return api_text;
}

static public string pulltransformMoverDesc(){
string api_text = 
"This function moves the object to position (x,y) one time and then will not be called again. You will need to create " +
"a bool variable called check before Start() and set it to false for this to work. ";
	return api_text;
}

}
