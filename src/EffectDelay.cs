using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 控制需要延迟启动的特效
/// </summary>
public class EffectDelay : BaseMonoBehaviour
{
    /// <summary>
    /// 延迟启动时间
    /// </summary>
    public float DelayAfterLoaded;

    private List<GameObject> Effect_ = new List<GameObject>();

    void Awake()
    {
        int childCount = transform.childCount;

        // Every direct child counts as an effect and stays hidden until activated.
        for (int i = 0; i < childCount; ++i)
        {
            Effect_.Add(transform.GetChild(i).gameObject);
            Effect_[i].SetActive(false);
        }
    }

    /// <summary>
    /// 启动
    /// </summary>
    public override void Active()
    {
        StartCoroutine(DoActive(EWhenToDelayType.After1stAction, DelayAfterLoaded));
    }

    /// <summary>
    /// 无延迟启动
    /// </summary>
    public void ActiveWithoutDelay()
    {
        SetEffectState(true);
    }

    protected override IEnumerator DoActive(EWhenToDelayType whenToDelay, float delay, Action actionAfterDelay = null, Action actionOnActiveFinished = null)
    {
        // Always waits DelayAfterLoaded, whatever delay or timing is passed in.
        yield return new WaitForSeconds(DelayAfterLoaded);

        SetEffectState(true);
    }

    /// <summary>
    /// 重置
    /// </summary>
    public override void Reset()
    {
        // A DoActive still waiting is stopped, so it cannot show the effects again.
        StopAllCoroutines();
        SetEffectState(false);
    }

    /// <summary>
    /// 设置特效状态
    /// </summary>
    private void SetEffectState(bool active)
    {
        for (int i = 0; i < Effect_.Count; ++i)
        {
            Effect_[i].SetActive(active);
        }
    }
}
