using System;

/// <summary>
/// Read by SingletonAuto when it creates its object: true keeps that object across scene loads.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
public class SignletonSettingAttribute : Attribute
{
    public bool IsDontDestroyOnLoad { get; private set; }

    public SignletonSettingAttribute(bool isDontDestroyOnLoad)
    {
        IsDontDestroyOnLoad = isDontDestroyOnLoad;
    }
}
