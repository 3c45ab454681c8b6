/*
 * Describes one named sound that can be edited in the Inspector. AudioManager fills source at
 * Awake and copies clip, volume, loop and playOnWake into it.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{
	public string name;

	public AudioClip clip;

	[Range(0f, 1f)]
	public float volume = 0.75f;
	[Range(0f, 1f)]
	public float volumeVariance = 0.1f;

	[Range(.1f, 3f)]
	public float pitch = 1f;
	[Range(0f, 1f)]
	public float pitchVariance = 0.1f;

	public bool loop;
	public bool playOnWake;

	public AudioMixerGroup mixerGroup;

	[HideInInspector]
	public AudioSource source;
}
