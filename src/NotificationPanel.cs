/*
 * Shows notification messages one after another in a single animated box, each for 2.6 seconds,
 * from a queue drained by one Task at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 通知訊息
/// </summary>
public class NotificationPanel : UIPanelBehaviour
{
    private Animator MsgAnim_;
    private Text MsgText_;

    private Queue<string> MsgQueue_ = new Queue<string>();
    private Task MsgTask_;

    protected override void OnAwake()
    {
        MsgAnim_ = transform.Find("MessageBox").GetComponent<Animator>();
        MsgText_ = MsgAnim_.transform.Find("Text").GetComponent<Text>();
    }

    /// <summary>
    /// 加入通知訊息
    /// </summary>
    public void MessageBox(string msg)
    {
        // Only messages still waiting are checked, so text already on screen can be queued again.
        if (MsgQueue_.Contains(msg))
            return;

        MsgQueue_.Enqueue(msg);
        // A new Task starts only when none exists or the last one has stopped running.
        if (MsgTask_ == null || !MsgTask_.Running)
        {
            MsgTask_ = new Task(DoMsg(), true);
        }
    }

    /// <summary>
    /// 實際上跑的遊戲訊息
    /// </summary>
    /// <returns>The message.</returns>
    private IEnumerator DoMsg()
    {
        while (MsgQueue_.Count > 0)
        {
            MsgText_.text = MsgQueue_.Dequeue();
            MsgAnim_.Play("Show");
            yield return new WaitForSeconds(2.6f);
        }
        
    }

    protected override void OnShow(params object[] args)
    {
    }

    protected override void OnClose()
    {
    }
}
