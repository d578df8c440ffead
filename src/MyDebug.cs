using UnityEngine;

/// <summary>
/// The game's logging entry point; every call goes to Unity's Debug console.
/// </summary>
public static class MyDebug
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
