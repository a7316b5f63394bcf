/*
 * Attaches localization to a GameObject. On Awake it takes the first component found among Text,
 * Image and SpriteRenderer, checked in that order, wraps it in the matching localizer and
 * registers that localizer with LocalizationManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILocalizer : MonoBehaviour
{
    private ILocalizer _Localizer;
    public int LocalizerID = 0;

    void Awake()
    {
        Text text = this.GetComponent<Text>();
        if (text != null)
        {
            _Localizer = new TextLocalizer(text, LocalizerID);
            LocalizationManager.Instance.Register(_Localizer);
            return;
        }
        Image image = this.GetComponent<Image>();
        if (image != null)
        {
            _Localizer = new ImageLocalizer(image, LocalizerID);
            LocalizationManager.Instance.Register(_Localizer);
            return;
        }
        SpriteRenderer srPRender = this.GetComponent<SpriteRenderer>();
        if (srPRender)
        {
            _Localizer = new SpriteLocalizer(srPRender, LocalizerID);
            LocalizationManager.Instance.Register(_Localizer);
        }
    }

    /// <summary>
    /// Apply needs Awake to have found one of those components, because _Localizer is only set
    /// there; it stores the new ID and refreshes immediately.
    /// </summary>
    public void Apply(int id)
    {
        this.LocalizerID = id;
        this._Localizer.ChangeLocalID(id);
    }
}
