using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's sounds and its background music. The background music uses the AudioSource on
/// this object (MusicSet stops and plays it); each sound clip gets its own source, made once.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioManager : MonoBehaviour
{
	private static AudioManager instance;
	public static AudioManager Instance {
		get { return instance; }
	}

	public AudioClip clipBgMenu;
	public AudioClip clipGame;

	private Dictionary<AudioClip, AudioSource> sources = new Dictionary<AudioClip, AudioSource>();

	void Awake() {
		instance = this;
	}

	public AudioSource Play(AudioClip clip, Transform emitter, bool loop = false) {
		return Play(clip, emitter.position, loop);
	}

	/// <summary>
	/// The caller calls Play on the result. With the sound off the source gets no clip, so it plays
	/// nothing.
	/// </summary>
	public AudioSource Play(AudioClip clip, Vector3 position, bool loop) {
		AudioSource source;
		if (clip == null || !sources.TryGetValue(clip, out source)) {
			GameObject go = new GameObject("Audio " + (clip == null ? "none" : clip.name));
			go.transform.parent = transform;
			source = go.AddComponent<AudioSource>();
			if (clip != null) {
				sources[clip] = source;
			}
		}
		source.transform.position = position;
		source.clip = Global.Instance.Sound ? clip : null;
		source.loop = loop;
		return source;
	}

	/// <summary>
	/// The clip is kept even with the music off, so that switching the music on plays it.
	/// </summary>
	public void PlayBG(AudioClip clip) {
		AudioSource bg = GetComponent<AudioSource>();
		bg.Stop();
		bg.clip = clip;
		bg.loop = true;
		if (Global.Instance.Music) {
			bg.Play();
		}
	}
}
