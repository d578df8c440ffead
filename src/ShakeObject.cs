using System.Collections;
using UnityEngine;

public class ShakeObject : MonoBehaviour {

	Vector3 oriPosition;
	Vector3 oriAngles;

	/// <summary>
	/// Shakes the local position by up to amount and the local z rotation by up to amount
	/// radians, for time seconds of unscaled time, then puts both back exactly.
	/// </summary>
	public void ShakeBoth (float amount, float time) {
		oriPosition = transform.localPosition;
		oriAngles = transform.localEulerAngles;
		StartCoroutine (Shake (amount, time));
	}

	IEnumerator Shake (float amount, float time) {
		float _time = 0f;
		while (_time < time) {
			transform.localPosition = oriPosition + new Vector3 (Random.Range (-amount, amount), Random.Range (-amount, amount), 0);
			transform.localEulerAngles = new Vector3 (oriAngles.x, oriAngles.y, oriAngles.z + Random.Range (-amount, amount) * Mathf.Rad2Deg);
			yield return 0;
			_time += Time.unscaledDeltaTime;
		}
		transform.localPosition = oriPosition;
		transform.localEulerAngles = oriAngles;
	}

}
