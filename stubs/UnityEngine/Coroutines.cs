// Stand-in for Unity's engine: coroutines and what they can wait on (YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame, AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        internal object waitingOn;
        internal double resumeAt;
        internal int lastStepFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }
    }

    // Waits game (scaled) time.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Resumes after every Update and coroutine of this frame.
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        internal AsyncOperation(bool isDone)
        {
            this.isDone = isDone;
        }

        public bool isDone { get; internal set; }
    }

    internal static partial class Runtime
    {
        // Running coroutines, in the order they were started.
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(owner, routine, methodName);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        // The IEnumerator method of that name, public or private.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, bool hasValue, object value)
        {
            MethodInfo method = Messages.Find(owner.GetType(), methodName, hasValue, value);
            IEnumerator routine = Call(owner, method, method.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
            return routine == null ? null : StartCoroutine(owner, routine, methodName);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine coroutine in coroutines)
                if (!coroutine.done && ReferenceEquals(coroutine.owner, owner) && match(coroutine))
                    coroutine.done = true;
        }

        // Runs the body to its next yield and notes what it waits on; a yielded IEnumerator runs nested.
        static void Step(Coroutine coroutine)
        {
            coroutine.lastStepFrame = Time.frameCount;
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (coroutine.done)
                return;
            if (!more)
            {
                coroutine.done = true;
                return;
            }
            object current = coroutine.routine.Current;
            if (current is WaitForSeconds)
                coroutine.resumeAt = Time.now + ((WaitForSeconds)current).seconds;
            else if (current is IEnumerator)
                current = StartCoroutine(coroutine.owner, (IEnumerator)current, null);
            coroutine.waitingOn = current;
        }

        static bool Ready(Coroutine coroutine)
        {
            object waitingOn = coroutine.waitingOn;
            if (waitingOn is WaitForSeconds)
                return Time.now >= coroutine.resumeAt;
            if (waitingOn is WaitForEndOfFrame)
                return false;
            if (waitingOn is Coroutine)
                return ((Coroutine)waitingOn).done;
            if (waitingOn is AsyncOperation)
                return ((AsyncOperation)waitingOn).isDone;
            if (waitingOn is WWW)
                return ((WWW)waitingOn).isDone;
            return true;
        }

        // Each coroutine resumes at most once a frame; a waiter resumes in the same pass as the one it waits on ends.
        static void ResumeCoroutines(int frame)
        {
            bool resumed = true;
            while (resumed)
            {
                resumed = false;
                foreach (Coroutine coroutine in coroutines.ToArray())
                    if (!coroutine.done && coroutine.lastStepFrame != frame && Ready(coroutine))
                    {
                        Step(coroutine);
                        resumed = true;
                    }
            }
        }

        static void ResumeAtEndOfFrame()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (!coroutine.done && coroutine.waitingOn is WaitForEndOfFrame)
                    Step(coroutine);
        }
    }
}
