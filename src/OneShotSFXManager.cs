using UnityEngine;

public class OneShotSFXManager : Singleton<OneShotSFXManager> {

	AudioSource source;

	void Awake () {
		OneShotSFXManager.Me = this;
		source = GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Plays only while sound effects are on, over whatever else plays.
	/// </summary>
	public void Play (AudioClip clip, bool isLoop) {
		if (clip == null || !GUtility.Me.PProgress.IsSFX) return;

		source.PlayOneShot (clip);
	}

}
