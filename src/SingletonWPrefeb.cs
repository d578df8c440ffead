using UnityEngine;

/// <summary>
/// Me is the instance already in the scene (usually placed from a prefab); when the scene has
/// none, a new GameObject holding T is made. The found instance is cached until it is destroyed.
/// </summary>
public class SingletonWPrefeb<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T me;

    public static T Me
    {
        get
        {
            if (me == null)
            {
                me = Object.FindObjectOfType<T>();
                if (me == null)
                    me = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return me;
        }
    }
}
