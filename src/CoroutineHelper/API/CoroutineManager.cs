using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CoroutineHelper.API {


	public class CoroutineManager : MonoBehaviour {

		/// <summary>
		/// me and currentActive are set only in Awake; static calls made before then find them
		/// null.
		/// </summary>
		public static CoroutineManager me;

		public static List<ICoroutineCall> currentActive;

		void Awake () {
			me = this;
			currentActive = new List<ICoroutineCall>();
		}

		/// <summary>
		/// Invoke a method
		/// </summary>
		/// <returns>The call.</returns>
		/// <param name="call">Call.</param>
		public static ICoroutineCall InvokeAction (ICoroutineCall call) {
			if (call != null) {
				// Added first: StartCoroutine runs Start up to its first yield, and a call that ends
				// there removes itself.
				currentActive.Add (call);
				call.coroutine = me.StartCoroutine (call.Start ());
			}
			return call;
		}


		/// <summary>
		/// Delay Action
		/// </summary>
		/// <returns>The call.</returns>
		/// <param name="action">Action.</param>
		/// <param name="delay">Delay.</param>
		public static ICoroutineCall InvokeAction (Action action, float delay) {
			ICoroutineCall call = new DelayCallScaledDeltatime (action, delay);
			return InvokeAction (call);
		}


		public static void Stop (ICoroutineCall coroutine) {
			if (currentActive.Contains (coroutine)) {
				// A call that is no longer active is only removed from the list, not stopped.
				if (coroutine.isActive) {
					me.StopCoroutine (coroutine.coroutine);
				}
				currentActive.Remove (coroutine);
			}
		}



		public static Coroutine RunCoroutine (IEnumerator coroutine) {
			return me.StartCoroutine (coroutine);
		}

	}
}
