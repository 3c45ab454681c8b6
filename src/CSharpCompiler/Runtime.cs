using System;
using System.Linq;
using UnityEngine;

namespace CSharpCompiler {
	/// <summary>
	/// The component of COMPILEbutton's runtime prefab: compiles the script file MORPH names and
	/// attaches its classes to MORPH's selected object in place of what an earlier compile attached.
	/// Errors are shown in a pop-up instead, and the runtime object then removes itself.
	/// </summary>
	public class Runtime : MonoBehaviour {

		private void Start()
		{
			MORPH morph = uni.objSrch ("MORPH").GetComponent<MORPH> ();
			GameObject target = morph.selectedObj;
			// Scripts from an earlier compile come from an assembly loaded from memory, with no file.
			MonoBehaviour[] earlier = target.GetComponents<MonoBehaviour> ().Where (c => c.GetType ().Assembly.Location == "").ToArray ();

			DeferredSynchronizeInvoke synchronizedInvoke = new DeferredSynchronizeInvoke();
			ScriptBundleLoader loader = new ScriptBundleLoader(synchronizedInvoke);
			loader.createInstance = (type) => {
				if (typeof(Component).IsAssignableFrom(type))
					return target.AddComponent(type);

				return Activator.CreateInstance(type);
			};
			loader.destroyInstance = (instance) => {
				if (instance is Component)
					Destroy(instance as Component);
			};

			loader.LoadAndWatchScriptsBundle(new string[] { morph.path });
			if (loader.errors != null) {
				uni.objSrch ("Player").GetComponent<PlayerController> ().createWindow (loader.errors, "error");
			} else {
				foreach (MonoBehaviour old in earlier)
					Destroy (old);
				synchronizedInvoke.ProcessQueue();
			}

			Destroy (this.gameObject);
		}
	}
}
