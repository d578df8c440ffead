/*
 * Contract for an action run after a delay by a Unity coroutine, with an active flag and the
 * coroutine handle.
 */
using System;
using UnityEngine;

namespace CoroutineHelper.API
{
    public interface ICoroutineCall
    {
        Action action { get; set; }
        float time { get; set; }
        bool isActive { get; set; }
        Coroutine coroutine { get; set; }

        System.Collections.IEnumerator Start();
    }
}
