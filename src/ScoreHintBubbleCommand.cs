/*
 * Spawns the pool's prefab at index 3 at StartPos showing ValueOfHint in ColorToAdd, slides it
 * linearly to EndPos over PopDuration seconds, then recycles it.
 */
using UnityEngine;

public class ScoreHintBubbleCommand : ICommandExecute {

	public Vector3 StartPos;
	public Vector3 EndPos;
	public int ValueOfHint;
	public Color ColorToAdd;
	public float PopDuration;

	public void Execute () {
		GameObject bubble = ObjectPoolManager.Spawn (ObjectPoolManager.GetPrefab (3), StartPos);

		TextMesh text = bubble.GetComponentInChildren<TextMesh> ();
		text.text = ValueOfHint.ToString ();
		text.color = ColorToAdd;

		FloatingScore fs = bubble.GetComponent<FloatingScore> ();
		if (fs != null) fs.c1 = ColorToAdd;

		iTween.MoveTo (bubble, iTween.Hash ("x", EndPos.x, "y", EndPos.y, "time", PopDuration, "easetype", iTween.EaseType.linear));

		// The closure holds this call's bubble, so overlapping runs each recycle their own.
		CoroutineHelper.API.CoroutineManager.InvokeAction (() => {
			iTween.Stop (bubble);
			ObjectPoolManager.Recycle (bubble);
		}, PopDuration);
	}

}
