/*
 * Gives each configured Sound its own AudioSource on this object and plays sounds by name,
 * starting "BGM" in Start. Each source copies the sound's clip, loop, volume and play-on-wake
 * setting, and all sources go to one mixer group.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour {
	
	public static AudioManager instance;
	public AudioMixerGroup mixerGroup;
	public Sound[] sounds;

	void Awake ()
	{
		// Sources are created in Awake so they exist before Start or any other script calls Play.
		foreach (Sound s in sounds)
		{
			s.source = gameObject.AddComponent<AudioSource>();
			s.source.clip = s.clip;
			s.source.loop = s.loop;
			s.source.volume = s.volume;
			s.source.playOnAwake = s.playOnWake;
			s.source.outputAudioMixerGroup = mixerGroup;
		}
	}

	void Start ()
	{
		Play("BGM");
	}

	public void Play (string sound)
	{
		// The lookup is by exact name, so with duplicate names the first array entry wins; an
		// unknown name only logs a warning.
		Sound s = System.Array.Find(sounds, item => item.name == sound);
		if (s == null)
		{
			Debug.LogWarning("Sound: " + sound + " not found!");
			return;
		}
		Debug.Log(s.source.name);	
		s.source.Play();

	}

	public void PlayDelayed (string sound, float delay)
	{
		Sound s = System.Array.Find(sounds, item => item.name == sound);
		if (s == null)
		{
			Debug.LogWarning("Sound: " + sound + " not found!");
			return;
		}
		Debug.Log(s.source.name);	
		s.source.PlayDelayed(delay);
	}
}
