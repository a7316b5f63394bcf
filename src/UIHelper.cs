/*
 * Finds a Button by child path under a parent, adds the callback and a click sound to it, and
 * returns the button.
 */
using UnityEngine;

using UnityEngine.Events;

using UnityEngine.UI;

using System;

using UnityEngine.EventSystems;

public static class UIHelper
{
    static UnityAction ew;

    public static Button AddButtonListener(Transform parent, string hierarchyPath, Action callback)
    {
        Button button = parent.Find(hierarchyPath).GetComponent<Button>();
        // Listeners run in the order added, so the callback runs before the sound.
        button.onClick.AddListener(() => { callback(); });
        button.onClick.AddListener(() => { AudioManager.Instance.PlayButtonAudio(); });
        return button;
    }
}
