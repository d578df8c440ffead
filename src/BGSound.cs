using System.Collections.Generic;
using UnityEngine;

public class BGSound : Singleton<BGSound> {

	public List<AudioClip> Clips = new List<AudioClip> ();

	AudioSource source;

	void Awake () {
		BGSound.Me = this;
		source = GetComponent<AudioSource> ();
	}

	// The music toggles only change the setting, so the source follows it every frame.
	void Update () {
		source.mute = !GUtility.Me.PProgress.IsMusic;
	}

	public void AudioPlayBG (int index) {
		if (index < 0 || index >= Clips.Count || Clips [index] == null) return;

		source.clip = Clips [index];
		source.loop = true;
		source.Play ();
	}

}
