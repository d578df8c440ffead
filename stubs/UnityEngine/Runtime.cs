// Stand-in for Unity's engine: the player loop behind Host (objects, activation, frames, invokes, destroys, messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static partial class Runtime
    {
        // Live objects and components, in creation order.
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Component> Components = new List<Component>();

        sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string methodName;
            internal MethodInfo method;
            internal double due;
            internal float repeatRate;
            internal bool cancelled;
        }

        sealed class PendingDestroy
        {
            internal Object target;
            internal double due;
        }

        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();

        internal static void Attach(GameObject go, Component component)
        {
            component.owner = go;
            component.createdFrame = Time.frameCount;
            go.components.Add(component);
            Components.Add(component);
        }

        // One frame, in Unity's order.
        internal static void Frame()
        {
            // No FixedUpdate or LateUpdate is ever called, unlike Unity's frame, which runs both
            // around Update.
            Time.Advance();
            Input.NextFrame();
            int frame = Time.frameCount;
            Component[] existing = Components.ToArray();
            foreach (Component component in existing)
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if ((object)behaviour == null || behaviour.isStarted || !Runs(behaviour, frame))
                    continue;
                behaviour.isStarted = true;
                IEnumerator routine = Call(behaviour, "Start") as IEnumerator;
                if (routine != null)
                    StartCoroutine(behaviour, routine, null);
            }
            foreach (Component component in existing)
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if ((object)behaviour != null && behaviour.isStarted && Runs(behaviour, frame))
                    Update(behaviour);
            }
            RunInvokes();
            ResumeCoroutines(frame);
            ResumeAtEndOfFrame();
            // Destroys come after end-of-frame coroutines here; Unity destroys before rendering,
            // so its WaitForEndOfFrame finds objects destroyed that frame already gone.
            RunDestroys();
        }

        static void Update(MonoBehaviour behaviour)
        {
            if (!behaviour.updateBound)
            {
                behaviour.updateBound = true;
                MethodInfo method = Messages.Find(behaviour.GetType(), "Update", false, null);
                if (method != null && method.ReturnType == typeof(void))
                    behaviour.updateCall = (Action)method.CreateDelegate(typeof(Action), behaviour);
            }
            if (behaviour.updateCall == null)
                return;
            try
            {
                behaviour.updateCall();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        // Enabled on an active object, and created before this frame.
        static bool Runs(MonoBehaviour behaviour, int frame)
        {
            return !behaviour.destroyed && behaviour.isLive && behaviour.createdFrame < frame;
        }

        // Every object gone, with no callbacks.
        internal static void Reset()
        {
            foreach (GameObject go in Objects)
                go.destroyed = true;
            foreach (Component component in Components)
                component.destroyed = true;
            foreach (Coroutine routine in coroutines)
                routine.done = true;
            Objects.Clear();
            Components.Clear();
            coroutines.Clear();
            invocations.Clear();
            destroys.Clear();
        }

        // The subtree that just became active: Awake (first time) then OnEnable, component by component, in pre-order.
        internal static void Activate(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
            {
                if (!go.activeInHierarchy)
                    return;
                if (ReferenceEquals(component.owner, go) && !component.destroyed)
                    ActivateComponent(component);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (ReferenceEquals(child.parent, go.transform) && !child.destroyed && child.gameObject.isActiveSelf && go.activeInHierarchy)
                    Activate(child.gameObject);
        }

        internal static void ActivateComponent(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if ((object)behaviour != null)
            {
                if (!behaviour.isAwake)
                {
                    behaviour.isAwake = true;
                    Call(behaviour, "Awake");
                }
                if (!behaviour.isLive && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.isLive = true;
                    Call(behaviour, "OnEnable");
                }
            }
            else if (component is ParticleSystem && ((ParticleSystem)component).playOnAwake)
                ((ParticleSystem)component).Play(false);
        }

        // The subtree that was active and no longer is: OnDisable on live behaviours; coroutines, invokes and particles stop.
        internal static void Deactivate(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
                DeactivateComponent(component);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.isActiveSelf)
                    Deactivate(child.gameObject);
        }

        static void DeactivateComponent(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if ((object)behaviour != null)
            {
                if (behaviour.isLive)
                {
                    behaviour.isLive = false;
                    Call(behaviour, "OnDisable");
                }
                StopCoroutines(behaviour, c => true);
                CancelInvoke(behaviour, null);
            }
            else if (component is ParticleSystem)
                ((ParticleSystem)component).Stop();
        }

        internal static void DestroyLater(Object target, float delay)
        {
            destroys.Add(new PendingDestroy { target = target, due = Time.now + delay });
        }

        // Destroys that are due, including those asked for while these run.
        static void RunDestroys()
        {
            while (true)
            {
                PendingDestroy[] due = destroys.Where(d => d.due <= Time.now).ToArray();
                if (due.Length == 0)
                    break;
                destroys.RemoveAll(d => due.Contains(d));
                foreach (PendingDestroy pending in due)
                    DestroyNow(pending.target);
            }
            Objects.RemoveAll(go => go.destroyed);
            Components.RemoveAll(component => component.destroyed);
            coroutines.RemoveAll(routine => routine.done);
        }

        /// <summary>
        /// No script gets OnDestroy, unlike Unity, which calls it after OnDisable on each awakened
        /// script of a destroyed object or component.
        /// </summary>
        static void DestroyNow(Object target)
        {
            if (target.destroyed)
                return;
            GameObject go = target as GameObject;
            Component component = target as Component;
            if ((object)go != null)
            {
                if (go.activeInHierarchy)
                    Deactivate(go);
                go.transform.Link(null);
                MarkDestroyed(go);
            }
            else if ((object)component != null)
            {
                DeactivateComponent(component);
                if ((object)component.owner != null)
                    component.owner.components.Remove(component);
                component.destroyed = true;
            }
            else
                target.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if ((object)behaviour != null)
                {
                    StopCoroutines(behaviour, c => true);
                    CancelInvoke(behaviour, null);
                }
                component.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            MethodInfo method = Messages.Find(owner.GetType(), methodName, false, null);
            invocations.Add(new Invocation { owner = owner, methodName = methodName, method = method, due = Time.now + time, repeatRate = repeatRate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            foreach (Invocation invocation in invocations)
                if (ReferenceEquals(invocation.owner, owner) && (methodName == null || invocation.methodName == methodName))
                    invocation.cancelled = true;
        }

        // Each due invoke once, earliest first; a repeating one is due again after its rate.
        static void RunInvokes()
        {
            Invocation[] due = invocations.Where(i => !i.cancelled && i.due <= Time.now).OrderBy(i => i.due).ToArray();
            foreach (Invocation invocation in due)
            {
                if (invocation.cancelled)
                    continue;
                if (invocation.owner.destroyed)
                {
                    invocation.cancelled = true;
                    continue;
                }
                if (invocation.repeatRate >= 0f)
                    invocation.due += invocation.repeatRate;
                else
                    invocation.cancelled = true;
                Call(invocation.owner, invocation.method, null);
            }
            invocations.RemoveAll(i => i.cancelled);
        }

        // Calls a method on a script; what it throws is logged and the frame goes on.
        internal static object Call(MonoBehaviour behaviour, MethodInfo method, object[] arguments)
        {
            try
            {
                return method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        static object Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = Messages.Find(behaviour.GetType(), methodName, false, null);
            return method == null ? null : Call(behaviour, method, null);
        }

        internal static void SendMessage(GameObject go, string methodName, bool hasValue, object value)
        {
            if (go.activeInHierarchy)
                foreach (Component component in go.components.ToArray())
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if ((object)behaviour == null || behaviour.destroyed)
                        continue;
                    MethodInfo method = Messages.Find(behaviour.GetType(), methodName, hasValue, value);
                    // A script without the method is skipped and nothing is logged; Unity's
                    // SendMessage, with its default options, logs an error when no script on the
                    // object has the method.
                    if (method == null)
                        continue;
                    object result = Call(behaviour, method, method.GetParameters().Length == 1 ? new[] { value } : null);
                    if (result is IEnumerator)
                        StartCoroutine(behaviour, (IEnumerator)result, null);
                }
        }

        // OnApplicationPause(paused) / OnApplicationQuit on every script of active objects.
        internal static void Broadcast(string methodName, bool hasValue, object value)
        {
            foreach (Component component in Components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if ((object)behaviour == null || behaviour.destroyed || !behaviour.isAwake || !behaviour.gameObject.activeInHierarchy)
                    continue;
                MethodInfo method = Messages.Find(behaviour.GetType(), methodName, hasValue, value);
                if (method != null)
                    Call(behaviour, method, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
        }
    }
}
