using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    /// <summary>
    /// One message for NotificationCentre: who posts it, the name of the method the observers run,
    /// and the button data they receive.
    /// </summary>
    public class Notification
    {
        public Component Sender { get; private set; }
        public string Name { get; private set; }
        public ButtonEventArgs Data { get; private set; }

        public Notification(Component sender, string name, ButtonEventArgs data)
        {
            Sender = sender;
            Name = name;
            Data = data;
        }
    }
}
