using UnityEngine;

/// <summary>
/// Base of the scene's managers. Each derived class sets Me in its Awake, so Me is whatever
/// instance woke last.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Me { get; set; }
}
