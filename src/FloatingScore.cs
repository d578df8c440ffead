/*
 * Drifts a text upward with a sideways sine sway while it fades out and grows toward 1.5 times its
 * size; each enable makes it fully opaque again.
 */
using UnityEngine;

public class FloatingScore : MonoBehaviour {


	public float alphaRate = 1;
	public TextMesh text;
	public float rate;
	public Vector2 speed;
	public float xDistance;
	public float z;
	public Color c1;
	Color c2;
	float endTime;
	float _totalTime;

	void OnEnable () {
		_totalTime = 0;
		c1.a = 1;
		text.color = c1;

		c2 = c1;
		c2.a = 0;
		endTime = Time.time;
	}

	void Update () {
		transform.position = new Vector3 (transform.position.x + Mathf.Sin (Time.time * speed.x) * Time.deltaTime * xDistance, transform.position.y + speed.y * Time.deltaTime, z);
		_totalTime += Time.deltaTime * rate;
		// Each frame lerps from the current color, so the fade compounds and is complete once
		// _totalTime * alphaRate reaches 1.
		text.color = Color.Lerp (text.color, c2, _totalTime * alphaRate);
		transform.localScale = Vector2.Lerp (Vector3.one, Vector3.one * 1.5f, _totalTime);
	}

}
