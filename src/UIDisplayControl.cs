/*
 * Holds display settings for one UI as public fields labeled through DisplayName, with no behavior
 * of its own.
 */
using UnityEngine;

public class UIDisplayControl
{
    [DisplayName("狀態名稱")]
    public string UIName;
    [DisplayName("關閉全部")]
    public bool ClearOpened;  //关闭所有的，自己什么都不做
    [DisplayName("不关闭")]
    public string DontClose;  //如果有该ui，则不关闭
    [DisplayName("只關閉自身")]
    public bool JustCloseSelfWhenClosing;  //凡是跳转到所有界面的，都需要标记该属性为true
}
