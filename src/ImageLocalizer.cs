/*
 * Points a UI Image at the sprite whose name is the localized string for its ID, looked up through
 * SpriteManager; ChangeLocalID swaps the ID and refreshes at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageLocalizer : ILocalizer
{
    private int _LocalizerID;
    private Image _Image;

    public ImageLocalizer(Image image, int localizerID)
    {
        _Image = image;
        _LocalizerID = localizerID;
    }

    public void OnLanguageChanged()
    {
        _Image.sprite = SpriteManager.Instance.GetSprite(
            LocalizationManager.Instance.GetCurLocal(_LocalizerID));
    }

    public void ChangeLocalID(int id)
    {
        _LocalizerID = id;
        OnLanguageChanged();
    }
}
