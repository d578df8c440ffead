using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SpriteAnimationStyle {
	public List<Sprite> Frames;
}

/// <summary>
/// Cycles one style's frames on its SpriteRenderer, on unscaled time so it also runs while the
/// game is paused.
/// </summary>
public class SpriteAnimationB : MonoBehaviour {

	public List<SpriteAnimationStyle> Characters = new List<SpriteAnimationStyle> ();
	public float FrameTime = 0.1f;

	SpriteRenderer sr;
	List<Sprite> frames;
	int frame;
	float _time;

	void Awake () {
		sr = GetComponent<SpriteRenderer> ();
	}

	/// <summary>
	/// -1 picks a style at random.
	/// </summary>
	public void Play (int style) {
		if (style < 0) style = UnityEngine.Random.Range (0, Characters.Count);

		frames = Characters [style].Frames;
		frame = 0;
		_time = 0f;
		if (frames.Count > 0) sr.sprite = frames [0];
	}

	public void Stop () {
		frames = null;
	}

	void Update () {
		if (frames == null || frames.Count == 0) return;

		_time += Time.unscaledDeltaTime;
		if (_time >= FrameTime) {
			_time -= FrameTime;
			frame = (frame + 1) % frames.Count;
			sr.sprite = frames [frame];
		}
	}

}
