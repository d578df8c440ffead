/*
 * A coroutine job that waits the given seconds, then runs the action once, unless isActive was
 * cleared in the meantime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoroutineHelper.API;

public class DelayCallScaledDeltatime : ICoroutineCall {
	public DelayCallScaledDeltatime (Action action, float delay) {
		this.action = action;
		time = delay;
		isActive = true;
	}

	public Action action {
		get;
		set;
	}

	public float time {
		get;
		set;
	}

	public bool isActive {
		get;
		set;
	}

	public Coroutine coroutine {
		get;
		set;
	}

	public IEnumerator Start () {
		float _time = 0f;
		// A delay of 0 or less skips this loop, so the action runs on the first step.
		while (_time < time) {

			yield return 0;
			// Scaled time, so the delay does not elapse while timeScale is zero.
			_time += Time.deltaTime;
		}

		if (action != null && isActive) {
			action ();
		}
		isActive = false;
		CoroutineManager.Stop (this);
	}

}
