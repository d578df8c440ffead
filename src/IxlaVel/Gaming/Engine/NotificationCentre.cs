using System.Collections.Generic;
using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// Observers register a method name; posting that name calls the method on each live observer
    /// through SendMessage, so a handler takes a ButtonEventArgs or nothing, and an IEnumerator
    /// handler runs as a coroutine.
    /// </summary>
    public class NotificationCentre : SingletonAuto<NotificationCentre>
    {
        private readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

        public void AddObserver(Component observer, string methodName)
        {
            List<Component> list;
            if (!observers.TryGetValue(methodName, out list))
            {
                list = new List<Component>();
                observers.Add(methodName, list);
            }
            if (!list.Contains(observer))
                list.Add(observer);
        }

        public void PostNotification(Notification notification)
        {
            foreach (Component observer in LiveObservers(notification.Name))
                observer.SendMessage(notification.Name, notification.Data, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// Calls the parameterless method of that name on each observer; no data is sent.
        /// </summary>
        public void PostNotification(Component sender, string name)
        {
            foreach (Component observer in LiveObservers(name))
                observer.SendMessage(name, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// Drops destroyed observers of the name and returns a copy of the rest, so handlers can
        /// register more while it is walked.
        /// </summary>
        private Component[] LiveObservers(string name)
        {
            List<Component> list;
            if (!observers.TryGetValue(name, out list))
                return new Component[0];
            list.RemoveAll(o => o == null);
            return list.ToArray();
        }
    }
}
