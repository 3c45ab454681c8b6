// Stand-in for the Unity engine: animator, audio, sprites, camera, attributes and key codes. Art
// and sound are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine {
	public enum KeyCode { Space, W, F, UpArrow, F1 }

	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) { }
	}

	public class HideInInspector : Attribute { }

	/// <summary>Parameters only; in place of clips, the host names methods sent when a bool turns true.</summary>
	public class Animator : Behaviour {
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		private readonly Dictionary<string, List<string>> events = new Dictionary<string, List<string>>();

		public void AddEvent(string boolName, string methodName) {
			if (!events.ContainsKey(boolName)) events[boolName] = new List<string>();
			events[boolName].Add(methodName);
		}

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

		public void SetBool(string name, bool value) {
			bool was = GetBool(name);
			bools[name] = value;
			if (value && !was && events.TryGetValue(name, out List<string> methods))
				foreach (string method in methods) gameObject.SendMessage(method);
		}

		public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
		public void SetFloat(string name, float value) => floats[name] = value;
	}

	public class AudioClip : Object { }

	/// <summary>Plays nothing: it only tells whether it is playing, and the last one-shot clip.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool playOnAwake = true;
		public AudioMixerGroup outputAudioMixerGroup;
		public AudioClip lastOneShot;
		private float startTime = float.MaxValue;

		public bool isPlaying => Time.time >= startTime;
		public void Play() => startTime = Time.time;
		public void PlayDelayed(float delay) => startTime = Time.time + delay;
		public void PlayOneShot(AudioClip clip, float volumeScale) => lastOneShot = clip;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}
}

namespace UnityEngine.Audio {
	public class AudioMixerGroup : Object { }
}
