// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform) with Unity's fake null, end-of-frame Destroy and Instantiate.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		private string objectName = "";
		public virtual string name { get => objectName; set => objectName = value; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>The object goes at the end of the frame; a GameObject takes its children along.</summary>
		public static void Destroy(Object obj) {
			if (obj) Host.destroyQueue.Add(obj);
		}

		public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, null, position, rotation);

		/// <summary>Copies the hierarchy and its components' public fields; references inside it point at the copy.</summary>
		private static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object {
			GameObject source = original as GameObject;
			// A component passed as the original throws here, whereas Unity clones its GameObject
			// and returns the copied component.
			if (!source) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component from, Component to)>();
			GameObject copy = Copy(source, map, pairs);
			copy.name += "(Clone)";
			if (parent != null) {
				copy.transform.parent = parent;
				copy.transform.localPosition = source.transform.localPosition;
			} else copy.transform.position = position ?? source.transform.position;
			if (rotation != null) copy.transform.rotation = rotation.Value;
			foreach (var (from, to) in pairs)
				foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					object value = field.GetValue(from);
					// Values are copied as they are, so a list or array field is shared with the
					// original, whereas Unity gives the copy its own.
					field.SetValue(to, value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
				}
			foreach (var (_, to) in pairs) Host.Wake(to);
			return (T)(Object)copy;
		}

		private static GameObject Copy(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs) {
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.activeSelf };
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				var n = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in source.transform.children) {
				Transform t = Copy(child.gameObject, map, pairs).transform;
				t.parent = copy.transform;
				t.localPosition = child.localPosition;
			}
			return copy;
		}

		/// <summary>Active scene objects of the type, in creation order, as an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type) {
			Object[] found = Host.Scene().SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
			var typed = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return typed;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
	}

	public sealed class GameObject : Object {
		/// <summary>
		/// Any text is taken, unlike Unity, which throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal readonly bool prefab;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name, params Type[] components) : this(name, false) {
			foreach (Type type in components) AddComponent(type);
		}

		/// <summary>A prefab lives outside the scene: no messages, not found, only copied.</summary>
		internal GameObject(string name, bool prefab) {
			this.name = name;
			this.prefab = prefab;
			transform = new Transform { gameObject = this };
			if (!prefab) Host.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			// No OnEnable or OnDisable is sent here, while Unity sends them when the object's
			// active state changes.
			active = value;
			if (value) Host.Wake(this);
		}

		internal void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			Host.Wake(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T GetComponentInChildren<T>() {
			if (!activeInHierarchy) return default;
			T own = GetComponent<T>();
			return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		/// <summary>Calls the method, private ones too, on every script of the object.</summary>
		public void SendMessage(string methodName, object value = null) {
			// A method that no script defines passes silently here, while Unity's default logs an
			// error for a message without a receiver.
			foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>()) Host.Send(mb, methodName, value);
		}

		/// <summary>
		/// Only whole names match here, while Unity also takes a path such as "Parent/Child".
		/// </summary>
		public static GameObject Find(string name) => Host.Scene().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Scene().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component {
		/// <summary>
		/// Changing it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>A child keeps its offset from its parent; rotation and scale are the object's own.</summary>
	public class Transform : Component {
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Vector3 localEulerAngles => rotation.eulerAngles;
		public Quaternion localRotation { get => rotation; set => rotation = value; }

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
	}
}
