/*
 * Turns a 2D collider into a click target that runs up to two stored actions, one at once and one
 * after a delay. Each time the object is enabled, the collider stays off for a delay of 5. It then
 * comes back on and a ready event is sent, so clicks during that window are not received.
 */
using System;
using UnityEngine;

/// <summary>
/// 监听碰撞事件
/// </summary>
public class ColliderListener : MonoBehaviour
{
    private Action Callback_;
    private Action DelayCallback_;
    private float Delay_;
    private Collider2D Collider_;

    void Awake()
    {
        Collider_ = GetComponent<Collider2D>();
    }

    void OnEnable()
    {
        Collider_.enabled = false;
        StartCoroutine(FunctionLibrary.CallWithDelay(() =>
        {
            Collider_.enabled = true;
            EventDispatcher.TriggerEvent(GameEvent.ViewEvent.GameReadyBtnEnable, true);

        }, 5));
    }

    /// <summary>
    /// 增加回调处理
    /// </summary>
    /// <param name="callback"></param>
    public void AddCallback(Action callback)
    {
        // Assigning replaces any earlier callback rather than adding to it.
        Callback_ = callback;
    }

    /// <summary>
    /// 增加延迟的回调处理
    /// </summary>
    /// <param name="callback"></param>
    /// <param name="delay"></param>
    public void AddCallback(Action callback, float delay)
    {
        Delay_ = delay;
        DelayCallback_ = callback;
    }

    void OnMouseUpAsButton()
    {
        // Clicks are ignored unless the main camera is within 1 unit of x = 0.
        if (Mathf.Abs(Camera.main.transform.position.x) > 1)
            return;

        AudioManager.Instance.PlayAudio(AudioManager.Instance.playClip);

        if (Callback_ != null)
        {
            Callback_();
        }

        if (DelayCallback_ != null)
        {
            StartCoroutine(FunctionLibrary.CallWithDelay(() =>
            {
                DelayCallback_();

            }, Delay_));
        }
    }

    void OnDisable()
    {
    }
}
