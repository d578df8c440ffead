using System;
using UnityEngine;

/// <summary>
/// Me creates its own GameObject holding T when no live instance is set; a destroyed instance
/// counts as none. With [SignletonSetting(true)] on T the created object survives scene loads.
/// </summary>
public class SingletonAuto<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T me;

    public static T Me
    {
        get
        {
            if (me == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                me = go.AddComponent<T>();

                SignletonSettingAttribute setting = (SignletonSettingAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(SignletonSettingAttribute));
                if (setting != null && setting.IsDontDestroyOnLoad)
                    UnityEngine.Object.DontDestroyOnLoad(go);
            }
            return me;
        }
        set
        {
            me = value;
        }
    }
}
