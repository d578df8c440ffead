/*
 * Moves a pooled rocket sprite from start to end with LeanTween, turning and flipping it to face
 * along its path, and recycles it 0.2 seconds after the move ends.
 */
using UnityEngine;

public class RocketParticle : MonoBehaviour {

	public Vector3 start;
	public Vector3 end;
	public bool isHorizontalRocket;
	public float time;

	[ButtonInspector]
	public void FireRocket () {
		SpriteRenderer sr = GetComponent<SpriteRenderer> ();

		if (isHorizontalRocket) {
			transform.eulerAngles = Vector3.zero;

			bool isFlip = start.x > end.x;
			sr.flipX = isFlip;
			// Horizontal rockets travel one unit past end, in their direction of travel.
			end += isFlip ? new Vector3 (-1, 0, 0) : new Vector3 (1, 0, 0);
		} else {
			sr.flipX = start.y > end.y;

			transform.eulerAngles = new Vector3 (0, 0, 90);
		}
		transform.position = start;
		LeanTween.move (gameObject, end, time);
		CoroutineHelper.API.CoroutineManager.InvokeAction (Remove, time + 0.2f);
	}

	public void Remove () {
		ObjectPoolManager.Recycle (gameObject);
	}

}
