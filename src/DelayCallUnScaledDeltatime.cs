/*
 * Calls an action once after a delay counted in unscaled time, so Time.timeScale does not slow it,
 * then marks itself inactive and removes itself from CoroutineManager's list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoroutineHelper.API;

public class DelayCallUnScaledDeltatime : ICoroutineCall {
	public DelayCallUnScaledDeltatime (Action action, float delay) {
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
		// With a delay of zero or less, the action runs before the first yield.
		while (_time < time) {

			yield return 0;
			_time += Time.unscaledDeltaTime;
		}

		if (action != null && isActive) {
			action ();
		}
		isActive = false;
		CoroutineManager.Stop (this);
	}

}
