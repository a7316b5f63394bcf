using UnityEngine;

/// <summary>
/// Per-entity behaviour: Enter once, Execute repeatedly, Exit once when leaving.
/// </summary>
public abstract class State<T>
{
    public abstract void Enter(T entity);
    public abstract void Execute(T entity);
    public abstract void Exit(T entity);
}
