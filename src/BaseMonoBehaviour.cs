/*
 * Abstract base for scene components whose subclasses supply Active and Reset. It caches its own
 * transform and gameObject, and adds overloads that run Active or Reset either right away or from
 * a coroutine. Every delayed overload funnels into DoActive or DoReset. These run an optional
 * before-callback, then the main method, then an optional after-callback, in that order. One wait
 * of the given length is placed at the point chosen by EWhenToDelayType. Because the delayed forms
 * use StartCoroutine, the component's GameObject must be active when they are called.
 */
using UnityEngine;
using System.Collections;

public abstract class BaseMonoBehaviour : MonoBehaviour
{
    Transform m_transform;
    GameObject m_gameObject;

    /// <summary>
    /// Hides the inherited property. The base lookup runs once and later reads return the cached
    /// reference. Unity's overloaded null check treats a destroyed object as null, so in that case
    /// the reference is fetched again.
    /// </summary>
    public Transform transform
    {
        get
        {
            if( null == m_transform )
            {
                m_transform = base.transform;
            }
            return m_transform;
        }
    }

    public GameObject gameObject
    {
        get
        {
            if( null == m_gameObject )
            {
                m_gameObject = base.gameObject;
            }
            return m_gameObject;
        }
    }

    public virtual void Enable() { }
    public abstract void Active();
    /// <summary>
    /// Runs Active and then the callback in the same call, with no coroutine and no delay. A null
    /// callback is skipped.
    /// </summary>
    public virtual void Active( System.Action callback )
    {
        Active();

        if( null != callback )
        {
            callback();
        }
    }
    public virtual void Active( float delay, EWhenToDelayType whenToDelay = EWhenToDelayType.AtTheBeginning )
    {
        StartCoroutine( DoActive( whenToDelay, delay ) );
    }
    public virtual void Active( float delay, System.Action actionAfterDelay, EWhenToDelayType whenToDelay = EWhenToDelayType.AtTheBeginning )
    {
        StartCoroutine( DoActive( whenToDelay, delay, actionAfterDelay) );
    }
    public virtual void Active( float delay, System.Action actionAfterDelay, System.Action actionOnActiveFinished, EWhenToDelayType whenToDelay = EWhenToDelayType.AtTheBeginning )
    {
        StartCoroutine( DoActive( whenToDelay, delay, actionAfterDelay, actionOnActiveFinished ) );
    }

    /// <summary>
    /// At1stAction waits before actionAfterDelay, After1stAction waits between it and Active, and
    /// AfterMainFunc waits between Active and actionOnActiveFinished. For example, with delay 2 and
    /// After1stAction, the first callback fires at once, Active runs 2 s later, and the finish
    /// callback follows straight after. With the default AtTheBeginning none of the three checks
    /// match, so every step runs inside the StartCoroutine call without waiting.
    /// </summary>
    protected virtual IEnumerator DoActive( EWhenToDelayType whenToDelay, float delay, System.Action actionAfterDelay = null, System.Action actionOnActiveFinished = null)
    {
        if( EWhenToDelayType.At1stAction == whenToDelay )
        {
            yield return new WaitForSeconds( delay );
        }

        // 开始生效之前的操作
        if( null != actionAfterDelay )
        {
            actionAfterDelay();
        }

        if( EWhenToDelayType.After1stAction == whenToDelay )
        {
            yield return new WaitForSeconds( delay );
        }

        Active();

        if( EWhenToDelayType.AfterMainFunc == whenToDelay )
        {
            yield return new WaitForSeconds( delay );
        }

        if( null != actionOnActiveFinished )
        {
            actionOnActiveFinished();
        }
    }

    public abstract void Reset();
    public virtual void Reset( float delay, EWhenToDelayType whenToDelay = EWhenToDelayType.AtTheBeginning )
    {
        StartCoroutine( DoReset( delay, whenToDelay ) );
    }

    public virtual void Reset( float delay, System.Action actionAfterDelay, EWhenToDelayType whenToDelay = EWhenToDelayType.AtTheBeginning )
    {
        StartCoroutine( DoReset( delay, whenToDelay, actionAfterDelay ) );
    }

    public virtual void Reset( float delay, System.Action actionAfterDelay, System.Action actionOnDeactiveFinished, EWhenToDelayType whenToDelay = EWhenToDelayType.AtTheBeginning )
    {
        StartCoroutine( DoReset( delay, whenToDelay, actionAfterDelay, actionOnDeactiveFinished ) );
    }

    /// <summary>
    /// Runs the same sequence as DoActive with Reset as the main step, so the same wait placement
    /// and default behaviour apply.
    /// </summary>
    protected virtual IEnumerator DoReset( float delay, EWhenToDelayType whenToDelay, System.Action actionAfterDelay = null, System.Action actionOnDeactiveFinished = null )
    {
        if( EWhenToDelayType.At1stAction == whenToDelay )
        {
            yield return new WaitForSeconds( delay );
        }

        // 开始生效之前的操作
        if( null != actionAfterDelay )
        {
            actionAfterDelay();
        }

        if( EWhenToDelayType.After1stAction == whenToDelay )
        {
            yield return new WaitForSeconds( delay );
        }

        Reset();

        if( EWhenToDelayType.AfterMainFunc == whenToDelay )
        {
            yield return new WaitForSeconds( delay );
        }

        // 执行完毕之后执行的操作
        if( null != actionOnDeactiveFinished )
        {
            actionOnDeactiveFinished();
        }
    }
}
