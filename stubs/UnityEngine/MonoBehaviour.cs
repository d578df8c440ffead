// Stand-in for Unity's engine: MonoBehaviour, the base of scripts, with coroutines and invokes.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool isAwake;
        internal bool isStarted;
        // OnEnable has run and OnDisable not since.
        internal bool isLive;
        // Update, bound once for the player loop.
        internal Action updateCall;
        internal bool updateBound;

        // Runs the body up to its first yield before returning.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
                throw new NullReferenceException("routine is null");
            return Runtime.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Runtime.StartCoroutine(this, methodName, false, null);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                Runtime.StopCoroutines(this, c => c == routine);
        }

        // Only coroutines started by that name on this behaviour.
        public void StopCoroutine(string methodName)
        {
            Runtime.StopCoroutines(this, c => c.methodName != null && c.methodName == methodName);
        }

        // By method name, public or private, on game (scaled) time.
        public void Invoke(string methodName, float time)
        {
            Runtime.Invoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Runtime.Invoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Runtime.CancelInvoke(this, methodName);
        }
    }
}
