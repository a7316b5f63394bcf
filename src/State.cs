/*
 * A small generic state machine drives the player. Each call to StateMachine.Execute runs Execute
 * on the current state, and ChangeState runs the old state's Exit and then the new state's Enter.
 * ReadyState advances the current scene on every tick. RunningState calls Running only when the
 * player is unpaused and moving up or down.
 */
using UnityEngine;
public class ReadyState : State<Player>
{
    /// <summary>
    /// States hold no per-entity data, so one shared instance serves every owner.
    /// </summary>
    public static readonly ReadyState Instance = new ReadyState();

    public override void Enter(Player entity)
    {
    }

    public override void Execute(Player entity)
    {
        if (GameModeManager.CurrMode != null)
        {
            GameModeManager.CurrScene.UpdatePerFrame();
        }
    }

    public override void Exit(Player entity)
    {
    }
}
public class RunningState : State<Player>
{
    public static readonly RunningState Instance = new RunningState();

    public override void Enter(Player entity)
    {
    }

    public override void Execute(Player entity)
    {
        if (entity.Paused == false)
        {
            if (entity.Movingstate == MovingState.MovingDown || entity.Movingstate == MovingState.MovingUp)
            {
                entity.Running();
            }
        }
    }

    public override void Exit(Player entity)
    {
    }
}
public abstract class State<T>
{
    public abstract void Enter(T entity);
    public abstract void Execute(T entity);
    public abstract void Exit(T entity);
}
public class StateMachine<T>
{
    private T Owner_;
    private State<T> CurrentState_;

    public StateMachine(T owner)
    {
        Owner_ = owner;
    }

    public State<T> CurrentState
    {
        get
        {
            return CurrentState_;
        }
    }

    /// <summary>
    /// Sets the state without calling Enter or Exit; it must run before Execute or ChangeState,
    /// since both call into the current state.
    /// </summary>
    public void SetCurrentState(State<T> newState)
    {
        CurrentState_ = newState;
    }

    public void Execute()
    {
        CurrentState_.Execute(Owner_);
    }

    public void ChangeState(State<T> newState)
    {
        // Changing to the current state is ignored, so Exit and Enter do not run.
        if (newState == CurrentState)
        {
            return;
        }

        CurrentState_.Exit(Owner_);
        CurrentState_ = newState;
        CurrentState_.Enter(Owner_);
    }
}
