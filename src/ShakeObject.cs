using System.Collections;
using UnityEngine;

public class ShakeObject : MonoBehaviour {

	Vector3 oriPosition;
	Vector3 oriAngles;
	Coroutine shake;

	/// <summary>
	/// Shakes the local position by up to amount and the local z rotation by up to amount
	/// radians, for time seconds of unscaled time, then puts both back exactly.
	/// </summary>
	public void ShakeBoth (float amount, float time) {
		// A shake in progress is ended first, so its offset is not taken as the rest pose.
		if (shake != null) {
			StopCoroutine (shake);
			Restore ();
		}

		oriPosition = transform.localPosition;
		oriAngles = transform.localEulerAngles;
		shake = StartCoroutine (Shake (amount, time));
	}

	IEnumerator Shake (float amount, float time) {
		float _time = 0f;
		while (_time < time) {
			transform.localPosition = oriPosition + new Vector3 (Random.Range (-amount, amount), Random.Range (-amount, amount), 0);
			transform.localEulerAngles = new Vector3 (oriAngles.x, oriAngles.y, oriAngles.z + Random.Range (-amount, amount) * Mathf.Rad2Deg);
			yield return 0;
			_time += Time.unscaledDeltaTime;
		}
		Restore ();
	}

	void OnDisable () {
		// Deactivation stops the coroutine, so the pose is put back here.
		if (shake != null) Restore ();
	}

	void Restore () {
		transform.localPosition = oriPosition;
		transform.localEulerAngles = oriAngles;
		shake = null;
	}

}
