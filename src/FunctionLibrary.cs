using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutines that callers start with StartCoroutine.
/// </summary>
public static class FunctionLibrary
{
    public static IEnumerator CallWithDelay(Action action, float delay)
    {
        yield return new WaitForSeconds(delay);
        action();
    }

    /// <summary>
    /// Tweens localScale from its current value to target over time seconds.
    /// </summary>
    public static IEnumerator ScaleTo(Transform target, Vector2 scale, float time)
    {
        Vector3 from = target.localScale;
        Vector3 to = new Vector3(scale.x, scale.y, from.z);
        float t = 0f;
        while (t < 1f)
        {
            t += Time.deltaTime / time;
            target.localScale = Vector3.Lerp(from, to, t);
            yield return null;
        }
    }
}
