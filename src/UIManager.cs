using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows and closes the panels under the panel canvas. A panel not yet in the scene is made from
/// its prefab (UI/&lt;name&gt;). The closing rules per panel come from Config/Global.xml
/// (UIDisplayControl): ClearOpened closes every open panel except the one named in DontClose;
/// JustCloseSelfWhenClosing keeps the panels opened after it when it closes.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance { get; private set; }

    public Canvas PanelCanvas { get; private set; }

    private List<UIPanelBehaviour> Opened_ = new List<UIPanelBehaviour>();

    void Awake()
    {
        Instance = this;
        PanelCanvas = transform.Find("PanelCanvas").GetComponent<Canvas>();
    }

    public T ShowPanel<T>(params object[] args) where T : UIPanelBehaviour
    {
        T panel = GetPanel<T>();
        UIDisplayControl control = GlobalConfig.GetUIDisplayControl(typeof(T).Name);
        if (control != null && control.ClearOpened)
        {
            foreach (UIPanelBehaviour opened in Opened_.ToArray())
            {
                if (opened != panel && opened.name != control.DontClose)
                {
                    Close(opened);
                }
            }
        }
        Opened_.Remove(panel);
        Opened_.Add(panel);
        panel.Show(args);
        return panel;
    }

    /// <summary>
    /// Shows the panel without closing any other.
    /// </summary>
    public T ShowPanelImmediate<T>() where T : UIPanelBehaviour
    {
        T panel = GetPanel<T>();
        Opened_.Remove(panel);
        Opened_.Add(panel);
        panel.Show(new object[0]);
        return panel;
    }

    /// <summary>
    /// Closes the panel; unless justCloseSelf or its rule says so, the panels opened after it
    /// close too.
    /// </summary>
    public void ClosePanel<T>(bool justCloseSelf) where T : UIPanelBehaviour
    {
        T panel = GetPanel<T>();
        int index = Opened_.IndexOf(panel);
        UIDisplayControl control = GlobalConfig.GetUIDisplayControl(typeof(T).Name);
        if (index >= 0 && !justCloseSelf && (control == null || !control.JustCloseSelfWhenClosing))
        {
            foreach (UIPanelBehaviour opened in Opened_.GetRange(index + 1, Opened_.Count - index - 1))
            {
                Close(opened);
            }
        }
        Close(panel);
    }

    void Close(UIPanelBehaviour panel)
    {
        Opened_.Remove(panel);
        if (panel.gameObject.activeSelf)
        {
            panel.Close();
        }
    }

    T GetPanel<T>() where T : UIPanelBehaviour
    {
        T panel = PanelCanvas.GetComponentInChildren<T>(true);
        if (panel == null)
        {
            GameObject prefab = AssetManager.Instance.GetAsset<GameObject>(EAssetType.UI, typeof(T).Name);
            GameObject go = Instantiate(prefab);
            go.name = typeof(T).Name;
            go.transform.SetParent(PanelCanvas.transform, false);
            panel = go.GetComponent<T>();
        }
        return panel;
    }
}
