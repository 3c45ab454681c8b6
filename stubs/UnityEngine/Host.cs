// Stand-in for the Unity engine: the frame loop and messages, input, time, scenes and the log. The
// host (the example, the tests) builds objects and prefabs, sets the input and calls Host.Frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine {
	public static class Host {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private static GameObject pointed, lastPointed;

		internal static IEnumerable<GameObject> Scene() => objects.Where(g => g.activeInHierarchy).ToArray();

		/// <summary>An object outside the scene that serves only as an Instantiate original.</summary>
		public static GameObject Prefab(string name, params Type[] components) {
			var prefab = new GameObject(name, true);
			foreach (Type type in components) prefab.AddComponent(type);
			return prefab;
		}

		/// <summary>The first scene object, active or not, whose name contains the text.</summary>
		public static GameObject Find(string namePart) => objects.FirstOrDefault(g => g.name.Contains(namePart));

		/// <summary>Empties the scene and the input, and makes the named scene the active one.</summary>
		public static void NewScene(string name) {
			Unload(name);
			destroyQueue.Clear();
			Input.axes.Clear();
			Input.down.Clear();
			Input.up.Clear();
			Input.mouseDown = false;
		}

		/// <summary>Destroys every scene object and makes the named scene the active one.</summary>
		private static void Unload(string sceneName) {
			foreach (GameObject g in objects.ToArray()) Remove(g);
			objects.Clear();
			Physics2D.Clear();
			pointed = lastPointed = null;
			SceneManager.active = new Scene { name = sceneName };
		}

		public static void Axis(string name, float value) => Input.axes[name] = value;
		public static void Key(KeyCode key) => Input.down.Add(key);
		/// <summary>The mouse moves over the object (or off everything, for null).</summary>
		public static void Point(GameObject target) => pointed = target;
		public static void Press(GameObject target) {
			pointed = target;
			Input.mouseDown = true;
		}

		/// <summary>A UI click: the button becomes the selected object, then its onClick runs.</summary>
		public static void Click(Button button) {
			EventSystem.current.currentSelectedGameObject = button.gameObject;
			button.onClick.Invoke();
		}

		public static void Drag(GameObject target, Vector3 to) {
			var data = new PointerEventData();
			foreach (var h in target.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
			Input.mousePosition = to;
			foreach (var h in target.GetComponents<IDragHandler>()) h.OnDrag(data);
			foreach (var h in target.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
		}

		public static void Frames(int count) {
			for (int i = 0; i < count; i++) Frame();
		}

		/// <summary>One frame; the host's input, if given, comes after the pending Starts, as UI events do.</summary>
		public static void Frame(Action input = null) {
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.awoken && mb.enabled && !mb.started) {
					mb.started = true;
					Send(mb, "Start");
				}
			input?.Invoke();
			Each("FixedUpdate");
			Physics2D.Step();
			Each("Update");
			if (lastPointed && lastPointed != pointed) SendAll(lastPointed, "OnMouseExit");
			lastPointed = pointed;
			if (pointed) {
				SendAll(pointed, "OnMouseOver");
				if (Input.mouseDown) SendAll(pointed, "OnMouseDown");
			}
			Each("LateUpdate");
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			Input.up = Input.down;
			Input.down = new HashSet<KeyCode>();
			Input.mouseDown = false;
			Time.time += Time.deltaTime;
			if (SceneManager.pending != null) {
				Unload(SceneManager.pending);
				SceneManager.pending = null;
				SceneManager.Loaded();
			}
		}

		private static MonoBehaviour[] Behaviours() => Scene().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();

		private static void Each(string message) {
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, message);
		}

		internal static void SendAll(GameObject target, string message, object value = null) {
			if (target.activeInHierarchy) target.SendMessage(message, value);
		}

		/// <summary>Calls a message method, private or in a base class, as Unity does; an exception is logged.</summary>
		internal static void Send(MonoBehaviour mb, string message, object value = null) {
			var key = (mb.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				for (Type t = key.Item1; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			if (method == null) return;
			try {
				method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError(mb.GetType().Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		/// <summary>Awake, at once for a script on an active scene object, else when it becomes active.</summary>
		internal static void Wake(Component c) {
			if (c is MonoBehaviour mb && !mb.awoken && !c.gameObject.prefab && c.gameObject.activeInHierarchy) {
				mb.awoken = true;
				Send(mb, "Awake");
			}
		}

		internal static void Wake(GameObject g) {
			foreach (Component c in g.components.ToArray()) Wake(c);
			foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
		}

		private static void Remove(Object o) {
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
				g.transform.parent = null;
				g.transform.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			} else ((Component)o).gameObject.components.Remove((Component)o);
		}
	}

	public static class Input {
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static bool mouseDown;
		public static Vector3 mousePosition { get; internal set; }

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		/// <summary>A key pressed by the host is down for one frame and up the next.</summary>
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	public static class Time {
		public static float deltaTime => 0.02f;
		public static float time { get; internal set; }
	}

	public static class Application {
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static string loadedLevelName => SceneManager.GetActiveScene().name;
		public static void LoadLevel(string name) => SceneManager.LoadScene(name);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();
		public static float value => (float)random.NextDouble();
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager {
		internal static Scene active;
		internal static string pending;
		/// <summary>Raised after a load has emptied the scene, for the host to build the new one.</summary>
		public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

		internal static void Loaded() => sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		public static Scene GetActiveScene() => active;
		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => pending = sceneName;
	}
}
