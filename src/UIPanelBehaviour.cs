using UnityEngine;

/// <summary>
/// Base of the panels that UIManager shows and closes. Subclasses wire themselves up in OnAwake,
/// fill in on each OnShow and clean up in OnClose.
/// </summary>
public class UIPanelBehaviour : MonoBehaviour
{
    void Awake()
    {
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }

    protected virtual void OnShow(params object[] args)
    {
    }

    protected virtual void OnClose()
    {
    }

    internal void Show(object[] args)
    {
        gameObject.SetActive(true);
        OnShow(args);
    }

    internal void Close()
    {
        OnClose();
        gameObject.SetActive(false);
    }
}
