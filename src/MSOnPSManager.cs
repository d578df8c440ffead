/*
 * A scene singleton that registers itself in Awake and can stop every listed sprite animation at
 * once.
 */
using System.Collections.Generic;
using UnityEngine;

public class MSOnPSManager : Singleton<MSOnPSManager> {

	public GameObject SparkFountaionBrust;
	public List<SpriteAnimationB> SpriteAnimations = new List<SpriteAnimationB> ();

	void Awake () {
		MSOnPSManager.Me = this;
	}

	public void StopSpriteAnimation () {
		foreach (SpriteAnimationB anim in SpriteAnimations) {
			// Null entries are skipped.
			if (anim != null) anim.Stop ();
		}
	}

}
