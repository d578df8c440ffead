using UnityEngine;

public class OneShotSFXManager : Singleton<OneShotSFXManager> {

	AudioSource source;

	void Awake () {
		Singleton<OneShotSFXManager>.Me = this;
		source = GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Plays only while sound effects are on. A looping clip takes the source; others play over it.
	/// </summary>
	public void Play (AudioClip clip, bool isLoop) {
		if (clip == null || !GUtility.Me.PProgress.IsSFX) return;

		if (isLoop) {
			source.clip = clip;
			source.loop = true;
			source.Play ();
		} else {
			source.PlayOneShot (clip);
		}
	}

}
