using System.Collections.Generic;
using UnityEngine;

public class SFX : Singleton<SFX> {

	public List<AudioClip> Clips = new List<AudioClip> ();

	AudioSource source;

	void Awake () {
		SFX.Me = this;
		source = GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Buttons pass -1 when they have no clip; a missing index or clip plays nothing.
	/// </summary>
	public void AudioPlaySFX (int clipNo) {
		if (!GUtility.Me.PProgress.IsSFX) return;
		if (clipNo < 0 || clipNo >= Clips.Count || Clips [clipNo] == null) return;

		source.PlayOneShot (Clips [clipNo]);
	}

}
