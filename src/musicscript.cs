using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sound effects: each clip plays on a source of its own that survives scene loads, and only
/// while effects are on.
/// </summary>
public static class musicscript {
	private static Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource> ();

	public static void Play (string clip, float volume) {
		if (!helperscript.sEffects) {
			return;
		}
		AudioSource source;
		if (!sources.TryGetValue (clip, out source) || source == null) {
			GameObject go = new GameObject (clip);
			Object.DontDestroyOnLoad (go);
			source = go.AddComponent<AudioSource> ();
			source.clip = Resources.Load (clip) as AudioClip;
			sources [clip] = source;
		}
		source.volume = volume;
		source.Play ();
	}

	public static void Stop (string clip) {
		AudioSource source;
		if (sources.TryGetValue (clip, out source) && source != null) {
			source.Stop ();
		}
	}
}
