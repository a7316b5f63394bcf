/*
 * Each key maps to one multicast delegate. Add combines the new listener onto whatever is stored,
 * which is null on first use. Remove stores what is left after taking one listener out.
 * Registering listeners of different delegate types under one key makes Delegate.Combine throw.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// String-keyed events (the keys are the GameEvent constants) with zero, one or two arguments.
/// Registering twice adds the listener twice; removing takes out one equal delegate; triggering a
/// key nobody listens to does nothing.
/// </summary>
public static class EventDispatcher
{
    static Dictionary<string, Delegate> Listeners_ = new Dictionary<string, Delegate>();

    static void Add(string eventType, Delegate listener)
    {
        Delegate current;
        Listeners_.TryGetValue(eventType, out current);
        Listeners_[eventType] = Delegate.Combine(current, listener);
    }

    static void Remove(string eventType, Delegate listener)
    {
        Delegate current;
        if (Listeners_.TryGetValue(eventType, out current))
        {
            // Delegate.Remove returns null once the last listener goes, so the key stays with a
            // null value, and later triggers of that key do nothing.
            Listeners_[eventType] = Delegate.Remove(current, listener);
        }
    }

    public static void RegEventListener(string eventType, Action listener)
    {
        Add(eventType, listener);
    }

    public static void RegEventListener<T>(string eventType, Action<T> listener)
    {
        Add(eventType, listener);
    }

    public static void RegEventListener<T1, T2>(string eventType, Action<T1, T2> listener)
    {
        Add(eventType, listener);
    }

    public static void UnRegEventListener(string eventType, Action listener)
    {
        Remove(eventType, listener);
    }

    public static void UnRegEventListener<T1, T2>(string eventType, Action<T1, T2> listener)
    {
        Remove(eventType, listener);
    }

    public static void TriggerEvent(string eventType)
    {
        Delegate d;
        // A null entry, or a listener registered with arguments, fails this test, so the call is
        // skipped without an error.
        if (Listeners_.TryGetValue(eventType, out d) && d is Action)
        {
            ((Action)d)();
        }
    }

    public static void TriggerEvent<T>(string eventType, T arg)
    {
        Delegate d;
        // T is the argument's compile-time type. For example, triggering with an int does not
        // reach a listener registered as Action<long>.
        if (Listeners_.TryGetValue(eventType, out d) && d is Action<T>)
        {
            ((Action<T>)d)(arg);
        }
    }

    public static void TriggerEvent<T1, T2>(string eventType, T1 arg1, T2 arg2)
    {
        Delegate d;
        if (Listeners_.TryGetValue(eventType, out d) && d is Action<T1, T2>)
        {
            ((Action<T1, T2>)d)(arg1, arg2);
        }
    }
}
