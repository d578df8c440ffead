/*
 * Calls an action again and again, waiting repeatTime seconds of unscaled time before each call,
 * until isActive is cleared; it then removes itself from CoroutineManager's list.
 */
using UnityEngine;
using System.Collections;
using System;


namespace CoroutineHelper.API {

	public class ContinueCall : ICoroutineCall {

		public ContinueCall (Action action, float repeatTime) {
			this.action = action;
			time = repeatTime;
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
			while (isActive) {
				// The timer restarts at zero for each interval, so any time past repeatTime is not
				// carried into the next wait.
				float _time = 0f;
				// At least one frame passes between calls, even with a repeat time of zero.
				do {
					yield return 0;
					_time += Time.unscaledDeltaTime;
				} while (_time < time);
				if (action != null && isActive) {
					action ();
				}
			}
			isActive = false;
			CoroutineManager.Stop (this);
		}
	}
}
