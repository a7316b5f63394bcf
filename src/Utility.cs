using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small helpers shared by the config, the layers and the UI.
/// </summary>
public static class Utility
{
    /// <summary>
    /// The value for key, or the type's default when the key is missing.
    /// </summary>
    public static TValue TryGetValue<TKey, TValue>(TKey key, Dictionary<TKey, TValue> dict)
    {
        TValue value;
        dict.TryGetValue(key, out value);
        return value;
    }

    /// <summary>
    /// Picks one object by weight. weights holds one weight per object and then the total, which
    /// is passed again as total; an object of weight 0 is never picked.
    /// </summary>
    public static object RandomObjectByWeight(List<object> objs, List<int> weights, int total)
    {
        int roll = UnityEngine.Random.Range(0, total);
        int sum = 0;
        for (int i = 0; i < objs.Count; i++)
        {
            sum += weights[i];
            if (roll < sum)
            {
                return objs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Copies the keys of a weight table into keys, in config order (not sorted).
    /// </summary>
    public static void GetWeightDictKeysList(Dictionary<int, List<object>> dict, List<int> keys)
    {
        keys.Clear();
        keys.AddRange(dict.Keys);
    }

    public static void Swap<T>(ref T a, ref T b)
    {
        T temp = a;
        a = b;
        b = temp;
    }

    /// <summary>
    /// A coroutine that runs the action after delay seconds of game time.
    /// </summary>
    public static IEnumerator DelayToExcute(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}
