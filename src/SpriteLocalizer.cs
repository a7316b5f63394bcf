/*
 * Sets a SpriteRenderer's sprite to the one SpriteManager returns for the localized string of its
 * ID, refreshing on each language change and whenever ChangeLocalID swaps the ID.
 */
using UnityEngine;

public class SpriteLocalizer : ILocalizer
{
    private int _LocalizerID;
    private SpriteRenderer _SPRender;

    public SpriteLocalizer(SpriteRenderer spriteRenderer, int localizerID)
    {
        _SPRender = spriteRenderer;
        _LocalizerID = localizerID;
    }

    public void OnLanguageChanged()
    {
        _SPRender.sprite = SpriteManager.Instance.GetSprite(
            LocalizationManager.Instance.GetCurLocal(_LocalizerID));
    }

    public void ChangeLocalID(int id)
    {
        _LocalizerID = id;
        OnLanguageChanged();
    }
}
