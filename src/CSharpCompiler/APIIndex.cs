/*
 * Fills an API browser. Index lists come from text files of names, with one button per line, and
 * clicking a name generates a small C# component that calls the matching Polymorpher_API methods.
 * That component is then loaded through ScriptBundleLoader and attached to the apiBook object.
 * Start fixes two paths: a full list shared by all scenes, and a suggested list for the active
 * scene. Each fill builds a fresh loader and invoke queue, processes the queue at once, and then
 * drops both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CSharpCompiler;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;


namespace CSharpCompiler {
	public class APIIndex : MonoBehaviour {
		public GameObject listPrefab;
		public bool loadInBackground = true;
		public bool doStream = false;
		public string sourceFile = null;
		
		private DeferredSynchronizeInvoke synchronizedInvoke;
		private ScriptBundleLoader loader;
		
		private List<string> loaded = new List<string>();

		private void Start()
    	{
    		Scene currentScene = SceneManager.GetActiveScene ();
    		string sceneName = currentScene.name;
    		
    		full_api_path = UnityEngine.Application.streamingAssetsPath;
			full_api_path = full_api_path + "/FULL_API.txt";

			sug_api_path = UnityEngine.Application.streamingAssetsPath;
			// For example, a scene named Level1 reads StreamingAssets/Level1/SUGGESTED_API.txt.
			sug_api_path = sug_api_path + "/" + sceneName + "/SUGGESTED_API.txt";
			
        }

        private void createFullList()
        {
			// Old entries are removed first so that switching between lists does not stack them.
			clearIndex ();

			string[] lines = File.ReadAllLines(full_api_path);
			
			for (int i = 0; i < lines.Length; i++) {
				GameObject listItem = GameObject.Instantiate (listPrefab, uni.objSrch ("IndexContent_List").transform);
				// The item's name is the API entry itself; createAPIbook reads it back from the
				// clicked object to choose which methods to call.
				listItem.name = lines[i];
				listItem.GetComponentInChildren<Text>().text = lines[i];
	    		listItem.GetComponent<Button>().onClick.AddListener(createAPIbook);
			}
	    }

	    private void createSugList()
        {
	    	clearIndex ();

			string[] lines = File.ReadAllLines(sug_api_path);
			
			for (int i = 0; i < lines.Length; i++) {
				GameObject listItem = GameObject.Instantiate (listPrefab, uni.objSrch ("IndexContent_List").transform);
				listItem.name = lines[i];
				listItem.GetComponentInChildren<Text>().text = lines[i];
	    		listItem.GetComponent<Button>().onClick.AddListener(createAPIbook);
			}
	    }

	    private void clearIndex()
        {
	        // Only objects tagged indexListItem are removed, so the list prefab must carry that
	        // tag.
	        GameObject[] items = GameObject.FindGameObjectsWithTag ("indexListItem");

	        foreach (GameObject item in items) {
	        	Destroy (item);
	        }
	    }

	    private void closeIndex()
        {
        	Destroy (this.gameObject);
	    }

	    private void createAPIbook()
        {
	    	// The clicked button is taken from the EventSystem selection, so this works only as a
	    	// button click listener.
	    	string name = EventSystem.current.currentSelectedGameObject.name;
        	uni.objSrch ("apiTitle").GetComponent<Text> ().text = name;
        	
        	// For an entry N, the generated code calls Polymorpher_API.pullN() and pullNDesc();
        	// for example, OnTriggerEnter2D maps to pullOnTriggerEnter2D. Each list line must
        	// therefore match a pair of static methods there.
        	string text_displayCall = "uni.objSrch (\"apiTextField\").GetComponent<Text> ().text = Polymorpher_API.pull"
				+ name + "();";
			string desc_displayCall = "uni.objSrch (\"apiDesc\").GetComponent<Text> ().text = Polymorpher_API.pull"
				+ name + "Desc();";
			
			string apiFiller = 
				"using System.Collections;\r\n\t\t\t\tusing System.Collections.Generic;\r\n\t\t\t\tusing UnityEngine;\r\n\t\t\t\tusing UnityEngine.UI;\r\n\t\r\n" +
				"\t\t\t\tpublic class IndexFiller : MonoBehaviour {\r\n\t\t\t\t\tvoid Start () {\r\n\t\t\t\t\t" +
				text_displayCall + "\n" + desc_displayCall +
				"\r\n\t\t\t\t\t}\r\n\t\t\t\t}";
			
			string csFile = Application.streamingAssetsPath + "/IndexFiller.cs";

			// Clearing the file and then appending overwrites any IndexFiller.cs left by an
			// earlier click.
			File.WriteAllText (csFile, string.Empty);
			StreamWriter writer = new StreamWriter (csFile, true);
			writer.WriteLine (apiFiller);
			writer.Close ();

			StartFill ("IndexFiller.cs");
        }

        private void StartFill(string src)
    	{
    		GameObject target = uni.objSrch("apiBook");
			sourceFile = src;
			synchronizedInvoke = new DeferredSynchronizeInvoke();
			
			loader = new ScriptBundleLoader(synchronizedInvoke);

			// Component types are added to apiBook, so the generated Start runs there; other types
			// are created with Activator.
			loader.createInstance = (type) => {
				if (typeof(Component).IsAssignableFrom(type))
					return target.gameObject.AddComponent(type);
				
				return Activator.CreateInstance(type);
			};
			loader.destroyInstance = (instance) => {
				if (instance is Component)
					Destroy(instance as Component);
			};

			string streamingAssetsPath = Application.streamingAssetsPath;
			
			int count = 0;
			// The search pattern is the bare file name, so every file with that name anywhere
			// under streaming assets matches. Once 21 non-meta files have been counted, the next
			// one stops the loop.
			var scriptFiles = Directory.GetFiles(streamingAssetsPath, sourceFile, SearchOption.AllDirectories);
			foreach (var file in scriptFiles)
			{
				if (!file.EndsWith(".meta"))
				{
					if (count > 20) {
						break;
					}
					count += 1;
					if (!loaded.Contains(file))
					{
						loader.LoadAndWatchScriptsBundle(new string[] { file });
						loaded.Add(file);
					}
				}
			}
			
			// Queued work from the loader is run here at once, before the fields below are reset.
			if (synchronizedInvoke != null)
				synchronizedInvoke.ProcessQueue();

			sourceFile = null;
			synchronizedInvoke = null;
			// Resetting the list lets a later click load IndexFiller.cs again, even though its
			// path is the same.
			loaded = new List<string>();
			loader = null;
    	}

    	private string full_api_path = String.Empty;
        private string sug_api_path = String.Empty;
	}
}
