using UnityEngine;
using System.Collections;

/// <summary>
/// 延时回调: runs callback once, delay seconds from now, in a coroutine on the given behaviour, so
/// it stops with that behaviour's object.
/// </summary>
public static class UnityTimer
{
    public static void Start(MonoBehaviour behaviour, float delay, Callback callback)
    {
        behaviour.StartCoroutine(Wait(delay, callback));
    }

    static IEnumerator Wait(float delay, Callback callback)
    {
        yield return new WaitForSeconds(delay);
        callback();
    }
}
