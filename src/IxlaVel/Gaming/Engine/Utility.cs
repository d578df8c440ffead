using System.Collections.Generic;

namespace IxlaVel.Gaming.Engine
{
    public static class Utility
    {
        /// <summary>
        /// True when the two masks share at least one menu, e.g. a button on Popup | MainMenu is
        /// live while the current layer is MainMenu.
        /// </summary>
        public static bool Cointain(Menus set, Menus value)
        {
            return (set & value) != 0;
        }

        /// <summary>
        /// A random element of the list (UnityEngine.Random, so a seeded run repeats). The list
        /// must not be empty.
        /// </summary>
        public static T Random<T>(List<T> list)
        {
            return list[UnityEngine.Random.Range(0, list.Count)];
        }
    }
}
